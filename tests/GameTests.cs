/*
 * xUnit tests that send messages to the example's objects and check transforms, PlayerPrefs,
 * AudioListener.volume, the active scene and console text. The constructor runs before every test:
 * clearing GameObject.all before Host.Build leaves GameObject.Find only the new objects, and
 * redirecting Console last lets a test compare all of output with what it alone printed. The build
 * sends no Awake or Start, so tests send those they rely on.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// Each test builds the example's scenes anew and sets the shared statics that it reads.
public class GameTests
{
	readonly StringWriter output = new StringWriter();

	public GameTests()
	{
		GameObject.all.Clear();
		Host.Build();
		Console.SetOut(output);
	}

	static T Find<T>(string name) => GameObject.Find(name).GetComponent<T>();

	static Transform[] Shown(Transform[] cars) => Array.FindAll(cars, c => c.gameObject.activeSelf);

	[Fact]
	public void AnimScriptPlaysOnlyWhenTheBallHits()
	{
		GameObject goal = GameObject.Find("Goal");
		// A box named bond must not start the goal's Animation; only the Ball's box does.
		goal.SendMessage("OnCollisionEnter", new Collision { collider = Find<BoxCollider>("bond") });
		Assert.False(goal.GetComponent<Animation>().isPlaying);
		goal.SendMessage("OnCollisionEnter", new Collision { collider = Find<BoxCollider>("Ball") });
		Assert.True(goal.GetComponent<Animation>().isPlaying);
	}

	[Theory]
	[InlineData("Picker", "Ch_value")]
	[InlineData("Picker1", "Ch_value1")]
	public void PickerShowsOneCarWrapsStoresTheIndexAndChangesScene(string name, string key)
	{
		dynamic picker = Find<MonoBehaviour>(name);
		Transform[] cars = picker.cars;
		Material[] mats = picker.Mat_P1;
		SkinnedMeshRenderer player = picker.Obj_Player.GetComponent<SkinnedMeshRenderer>();
		GameObject go = picker.gameObject;
		PlayerPrefs.SetInt("ToggleSounds", 0);
		AudioListener.volume = 1;
		go.SendMessage("Awake");
		Assert.Equal(0, AudioListener.volume);
		go.SendMessage("Start");
		Assert.Equal(new[] { cars[0] }, Shown(cars));
		// From car 0, Back wraps to the last car, 2, and gives the player material 2.
		go.SendMessage("Back");
		Assert.Equal(new[] { cars[2] }, Shown(cars));
		Assert.Same(mats[2], player.material);
		go.SendMessage("Update");
		Assert.Equal(2, PlayerPrefs.GetInt(key));
		// From build index 4, Select loads 5 and PreviousLevel returns to 4.
		SceneManager.LoadScene(4);
		go.SendMessage("Select");
		Assert.Equal((2, 5), (PlayerPrefs.GetInt("SelectedCar"), SceneManager.GetActiveScene().buildIndex));
		Assert.Empty(Shown(cars));
		go.SendMessage("PreviousLevel");
		Assert.Equal(4, SceneManager.GetActiveScene().buildIndex);
		// The index is still 2 after Select hid the cars, so Next wraps to 0 and shows car 0
		// again.
		go.SendMessage("Next");
		Assert.Equal(new[] { cars[0] }, Shown(cars));
		Assert.Same(mats[0], player.material);
	}

	[Fact]
	public void ExampleClassMovesForwardAndTurnsAtABondNamedBoxWithin3()
	{
		GameObject go = GameObject.Find("Mover");
		Transform mover = go.transform;
		// With deltaTime 0.5 the first Update moves z from 0 to 1.5, leaving this box 4 ahead, so
		// no turn; the second Update brings the mover nearer and turns it to face back.
		GameObject.Find("bond").transform.position = new Vector3(0, 1, 5.5f);
		Time.deltaTime = 0.5f;
		go.SendMessage("Update");
		Assert.Equal((new Vector3(0, 0, 1.5f), 0f), (mover.position, mover.localEulerAngles.y));
		go.SendMessage("Update");
		Assert.Equal(-180, mover.localEulerAngles.y);
	}

	[Theory]
	[InlineData("Mover2")]
	[InlineData("Mover3")]
	public void MoverJumpsAtABondTaggedBoxAndMovesLeftWithTheAnimator(string name)
	{
		GameObject go = GameObject.Find(name);
		Transform mover = go.transform;
		float x = mover.position.x;
		Time.deltaTime = 0.5f;
		go.SendMessage("Update");
		// The first Update jumps the mover 150 along x; the two OnAnimatorMove calls then take 10
		// back.
		Assert.Equal(x + 150, mover.position.x);
		go.SendMessage("OnAnimatorMove");
		go.SendMessage("OnAnimatorMove");
		Assert.Equal(x + 140, mover.position.x);
	}

	[Fact]
	public void MenuStartsAudioAndBannerOpensPagesAndSwapsSoundForThePickers()
	{
		MenuScript menu = Find<MenuScript>("Menu");
		// Awake makes AdsManager load its banner, which the menu's Start then shows as the first
		// output line.
		Host.Send("Awake");
		AudioListener.volume = 0;
		menu.gameObject.SendMessage("Start");
		Assert.Equal(1, AudioListener.volume);
		menu.RateUS();
		menu.more();
		menu.Exit();
		Assert.Equal("BannerView shown: banner-unit\nOpenURL https://play.google.com/store/apps/details?id=com.example.game\n"
			+ "OpenURL https://play.google.com/store/apps/developer?id=Example+Studio\nQuit\n", output.ToString());
		GameObject picker = GameObject.Find("Picker");
		PlayerPrefs.SetInt("ToggleSounds", 1);
		menu.SoundOn();
		Assert.Equal((true, false, 0f), (menu.SoundOFF.activeSelf, menu.SoundON.activeSelf, AudioListener.volume));
		AudioListener.volume = 1;
		picker.SendMessage("Awake");
		Assert.Equal(0, AudioListener.volume);
		menu.SoundOFfBtn();
		Assert.Equal((false, true, 1f), (menu.SoundOFF.activeSelf, menu.SoundON.activeSelf, AudioListener.volume));
		picker.SendMessage("Awake");
		Assert.Equal(1, AudioListener.volume);
	}

	[Theory]
	[InlineData("StartMatch", "Select_Team", "", 0)]
	[InlineData("Play", "TimeSelection", "InterstitialAd shown: interstitial-unit\n", 0)]
	[InlineData("Back", "MainMenu", "Unity ad shown\n", 0)]
	[InlineData("TimerPrefs1", "Football_Match", "", 1)]
	[InlineData("TimerPrefs2", "Football_Match", "", 2)]
	[InlineData("TimerPrefs3", "Football_Match", "", 3)]
	public void MenuButtonShowsItsAdAndLoadsItsScene(string button, string scene, string ad, int timer)
	{
		MenuScript menu = Find<MenuScript>("Menu");
		Host.Send("Awake");
		// Reset so the plain buttons leave Timer 0, while TimerPrefs1 to 3 each store their own
		// number and show the loading object.
		PlayerPrefs.SetInt("Timer", 0);
		menu.gameObject.SendMessage(button);
		// Play's interstitial appears because the Awake just sent loaded it with Host.Build's id.
		Assert.Equal((ad, scene), (output.ToString(), SceneManager.GetActiveScene().name));
		Assert.Equal((timer, timer > 0), (PlayerPrefs.GetInt("Timer"), menu.loading.activeSelf));
	}

	[Fact]
	public void AdsManagerLogsAFailedInterstitialAndShowsNothing()
	{
		AdsManager ads = Find<AdsManager>("Ads");
		// With no interstitial id its load fails inside Awake and is logged, so ShowAd prints
		// nothing.
		ads.interstitialId = "";
		ads.gameObject.SendMessage("Awake");
		ads.ShowAd();
		Assert.Equal("Ad failed to load: InterstitialAd has no ad unit id\n", output.ToString());
	}
}
