// The engine's part, as the README tells.
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

// Every object and field exists before any message; Awake then Start go to all objects, so
// AdsManager loads with its ids and each script sets up before the first frame.
Host.Build();
Host.Send("Awake");
Host.Send("Start");
foreach (string arg in args)
{
	// Split at dots, the first part names the object and the last the message: "Picker.Next" sends
	// Next to Picker, "A.B.C" sends C to A, and "Menu" sends Menu to Menu.
	string[] part = arg.Split('.');
	GameObject target = GameObject.Find(part[0]);
	if (target)
		target.SendMessage(part[^1]);
	else
		Console.WriteLine("No object named " + part[0]);
	// One frame after each command lets Update and OnAnimatorMove react before the next one.
	Frame();
}
for (int f = 0; f < 5; f++)
	Frame();
GameObject goal = GameObject.Find("Goal");
// Gives AnimScript a Collision whose collider is the Ball's box, which the tests show starts the
// goal's Animation.
goal.SendMessage("OnCollisionEnter", new Collision { collider = GameObject.Find("Ball").GetComponent<BoxCollider>() });

Scene scene = SceneManager.GetActiveScene();
Console.WriteLine("Scene " + scene.name + " (build index " + scene.buildIndex + "), volume " + AudioListener.volume);
foreach (string key in new[] { "ToggleSounds", "FirstTime", "Ch_value", "Ch_value1", "SelectedCar", "Timer" })
	Console.WriteLine(key + " = " + PlayerPrefs.GetInt(key));
foreach (string name in new[] { "Picker", "Picker1" })
{
	// dynamic reads cars at run time, since CarSelection and CarSelection1 are separate types;
	// FindIndex gives -1 when all cars are hidden, as after Select.
	Transform[] cars = ((dynamic)GameObject.Find(name).GetComponent<MonoBehaviour>()).cars;
	Console.WriteLine(name + " shows car " + Array.FindIndex(cars, c => c.gameObject.activeSelf));
}
foreach (string name in new[] { "Mover", "Mover2", "Mover3" })
{
	Transform mover = GameObject.Find(name).transform;
	Console.WriteLine(name + " at " + mover.position + ", rotation " + mover.localEulerAngles);
}
Console.WriteLine("Goal animation playing: " + goal.GetComponent<Animation>().isPlaying);

void Frame()
{
	Host.Send("Update");
	Host.Send("OnAnimatorMove");
}

// The scenes' objects, with their Inspector and Player Settings values.
public static class Host
{
	public static void Build()
	{
		// MenuScript's store link carries this id, as the menu test shows.
		Application.bundleIdentifier = "com.example.game";
		Time.deltaTime = 0.02f;
		AdsManager ads = new GameObject("Ads").AddComponent<AdsManager>();
		// Must be set before Awake is sent, when AdsManager loads its ads with them.
		ads.bannerId = "banner-unit";
		ads.interstitialId = "interstitial-unit";
		MenuScript menu = new GameObject("Menu").AddComponent<MenuScript>();
		menu.loading = new GameObject("Loading");
		menu.loading.SetActive(false);
		menu.SoundON = new GameObject("SoundON");
		menu.SoundOFF = new GameObject("SoundOFF");
		Material[] materials = { new Material(), new Material(), new Material() };
		CarSelection picker = new GameObject("Picker").AddComponent<CarSelection>();
		picker.cars = Cars("Car");
		picker.Mat_P1 = materials;
		picker.Obj_Player = new GameObject("Player").AddComponent<SkinnedMeshRenderer>().gameObject;
		CarSelection1 picker1 = new GameObject("Picker1").AddComponent<CarSelection1>();
		picker1.cars = Cars("Car1_");
		picker1.Mat_P1 = materials;
		picker1.Obj_Player = new GameObject("Player1").AddComponent<SkinnedMeshRenderer>().gameObject;
		new GameObject("Goal").AddComponent<AnimScript>().gameObject.AddComponent<Animation>();
		new GameObject("Ball").AddComponent<BoxCollider>().transform.position = new Vector3(-10, 0, 0);
		Mover<ExampleClass>("Mover", 0, "Untagged", 3);
		Mover<Exampleclass2>("Mover2", 10, "bond", 1.5f);
		Mover<Exampleclass3>("Mover3", 20, "bond", 1.5f);
	}

	/// <summary>
	/// Named name plus 0, 1, 2, e.g. Car0 to Car2.
	/// </summary>
	static Transform[] Cars(string name) => new[] { new GameObject(name + 0).transform, new GameObject(name + 1).transform, new GameObject(name + 2).transform };

	// A mover at x with an Animator, and a box named bond, with this tag, at z.
	static void Mover<T>(string name, float x, string tag, float z) where T : Component, new()
	{
		new GameObject("bond") { tag = tag }.AddComponent<BoxCollider>().transform.position = new Vector3(x, 1, z);
		GameObject mover = new GameObject(name);
		mover.transform.position = new Vector3(x, 0, 0);
		mover.AddComponent<T>();
		mover.AddComponent<Animator>().SetFloat("speed", 2);
	}

	public static void Send(string message)
	{
		// Loops over a copy, so objects a handler creates don't disturb the loop.
		foreach (GameObject g in GameObject.all.ToArray())
			g.SendMessage(message);
	}
}
