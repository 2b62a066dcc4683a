using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The stand-in's statics are shared: each test sets what it reads, and one class runs its tests in turn.
public class GameTests
{
	readonly StringWriter output = new StringWriter();
	readonly Transform[] cars = new Transform[3];
	readonly Material[] mats = { new Material(), new Material(), new Material() };
	readonly SkinnedMeshRenderer player;

	public GameTests()
	{
		GameObject.all.Clear();
		Console.SetOut(output);
		Time.deltaTime = 0.5f;
		for (int a = 0; a < 3; a++)
			cars[a] = new GameObject("Car" + a).transform;
		player = new GameObject("Player").AddComponent<SkinnedMeshRenderer>();
	}

	GameObject Picker(bool second)
	{
		GameObject go = new GameObject("Picker");
		dynamic picker = second ? go.AddComponent<CarSelection1>() : (Component)go.AddComponent<CarSelection>();
		picker.cars = cars;
		picker.Mat_P1 = mats;
		picker.Obj_Player = player.gameObject;
		return go;
	}

	Transform[] Shown() => Array.FindAll(cars, c => c.gameObject.activeSelf);

	static GameObject Mover(string tag, float boxZ)
	{
		GameObject box = new GameObject("bond") { tag = tag };
		box.AddComponent<BoxCollider>();
		box.transform.position = new Vector3(0, 1, boxZ);
		return new GameObject("Mover");
	}

	MenuScript MenuWithAds(string interstitialId)
	{
		AdsManager ads = new GameObject("Ads").AddComponent<AdsManager>();
		ads.bannerId = "banner-id";
		ads.interstitialId = interstitialId;
		ads.gameObject.SendMessage("Awake");
		MenuScript menu = new GameObject("Menu").AddComponent<MenuScript>();
		menu.loading = new GameObject("Loading");
		menu.loading.SetActive(false);
		menu.SoundON = new GameObject("SoundON");
		menu.SoundOFF = new GameObject("SoundOFF");
		return menu;
	}

	[Fact]
	public void AnimScriptPlaysOnlyWhenTheBallHits()
	{
		GameObject goal = new GameObject("Goal");
		goal.AddComponent<AnimScript>();
		Animation animation = goal.AddComponent<Animation>();
		goal.SendMessage("OnCollisionEnter", new Collision { collider = new GameObject("Stone").AddComponent<BoxCollider>() });
		Assert.False(animation.isPlaying);
		goal.SendMessage("OnCollisionEnter", new Collision { collider = new GameObject("Ball").AddComponent<BoxCollider>() });
		Assert.True(animation.isPlaying);
	}

	[Theory]
	[InlineData(false, "Ch_value")]
	[InlineData(true, "Ch_value1")]
	public void PickerShowsOneCarWrapsAndStoresTheIndex(bool second, string key)
	{
		GameObject picker = Picker(second);
		PlayerPrefs.SetInt("ToggleSounds", 0);
		AudioListener.volume = 1;
		picker.SendMessage("Awake");
		Assert.Equal(0, AudioListener.volume);
		picker.SendMessage("Start");
		Assert.Equal(new[] { cars[0] }, Shown());
		picker.SendMessage("Back");
		Assert.Equal(new[] { cars[2] }, Shown());
		Assert.Same(mats[2], player.material);
		picker.SendMessage("Update");
		Assert.Equal(2, PlayerPrefs.GetInt(key));
		picker.SendMessage("Next");
		Assert.Equal(new[] { cars[0] }, Shown());
		Assert.Same(mats[0], player.material);
	}

	[Fact]
	public void ExampleClassMovesForwardAndTurnsAtABondNamedBox()
	{
		Transform mover = Mover("Untagged", 6).AddComponent<ExampleClass>().transform;
		mover.gameObject.SendMessage("Update");
		Assert.Equal((new Vector3(0, 0, 1.5f), 0f), (mover.position, mover.localEulerAngles.y));
		mover.gameObject.SendMessage("Update");
		Assert.Equal(-180, mover.localEulerAngles.y);
		mover.gameObject.SendMessage("Update");
		Assert.Equal(1.5f, mover.position.z, 3);
	}

	[Theory]
	[InlineData(typeof(Exampleclass2))]
	public void MoverJumpsAtABondTaggedBoxAndMovesLeftWithTheAnimator(Type type)
	{
		GameObject mover = Mover("bond", 2);
		mover.AddComponent<Animator>().SetFloat("speed", 2);
		if (type == typeof(Exampleclass2))
			mover.AddComponent<Exampleclass2>();
		else
			mover.AddComponent<Exampleclass3>();
		mover.SendMessage("Update");
		Assert.Equal(150, mover.transform.position.x);
		mover.SendMessage("OnAnimatorMove");
		mover.SendMessage("OnAnimatorMove");
		Assert.Equal(140, mover.transform.position.x);
	}

	[Fact]
	public void MenuStartsAudioAndBannerOpensPagesAndSwapsSound()
	{
		MenuScript menu = MenuWithAds("interstitial-id");
		Application.bundleIdentifier = "com.example.game";
		AudioListener.volume = 0;
		menu.gameObject.SendMessage("Start");
		Assert.Equal(1, AudioListener.volume);
		menu.RateUS();
		menu.more();
		menu.Exit();
		Assert.Equal("BannerView shown: banner-id\nOpenURL https://play.google.com/store/apps/details?id=com.example.game\n"
			+ "OpenURL https://play.google.com/store/apps/developer?id=Example+Studio\nQuit\n", output.ToString());
		menu.SoundOn();
		Assert.Equal((true, false, 0f), (menu.SoundOFF.activeSelf, menu.SoundON.activeSelf, AudioListener.volume));
		menu.SoundOFfBtn();
		Assert.Equal((false, true, 1f), (menu.SoundOFF.activeSelf, menu.SoundON.activeSelf, AudioListener.volume));
	}

	[Theory]
	[InlineData("StartMatch", "Select_Team", "", 0)]
	[InlineData("Play", "TimeSelection", "InterstitialAd shown: interstitial-id\n", 0)]
	[InlineData("Back", "MainMenu", "Unity ad shown\n", 0)]
	[InlineData("TimerPrefs1", "Football_Match", "", 1)]
	[InlineData("TimerPrefs2", "Football_Match", "", 2)]
	[InlineData("TimerPrefs3", "Football_Match", "", 3)]
	public void MenuButtonShowsItsAdAndLoadsItsScene(string button, string scene, string ad, int timer)
	{
		MenuScript menu = MenuWithAds("interstitial-id");
		PlayerPrefs.SetInt("Timer", 0);
		menu.gameObject.SendMessage(button);
		Assert.Equal((ad, scene), (output.ToString(), SceneManager.GetActiveScene().name));
		Assert.Equal((timer, timer > 0), (PlayerPrefs.GetInt("Timer"), menu.loading.activeSelf));
	}

	[Fact]
	public void AdsManagerLogsAFailedInterstitialAndShowsNothing()
	{
		MenuWithAds("");
		AdsManager.instance.ShowAd();
		Assert.Equal("Ad failed to load: InterstitialAd has no ad unit id\n", output.ToString());
	}
}
