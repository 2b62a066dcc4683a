// Stand-in for the Unity engine's API: only the members that the game's scripts and the host call.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public class Object
	{
		/// <summary>
		/// Only a null reference reads as false here, while Unity also gives false for an object
		/// that has been destroyed.
		/// </summary>
		public static implicit operator bool(Object o) => (object)o != null;
	}

	public class GameObject : Object
	{
		public static readonly List<GameObject> all = new List<GameObject>();
		public string name, tag = "Untagged";
		public bool activeSelf { get; private set; } = true;
		public Transform transform { get; }
		readonly List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			all.Add(this);
		}

		public static GameObject Find(string name) => all.Find(g => g.activeSelf && g.name == name);
		public void SetActive(bool value) => activeSelf = value;
		public T GetComponent<T>() => (T)(object)components.Find(c => c is T);

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T { gameObject = this };
			components.Add(component);
			return component;
		}

		// Calls the named method, private ones too, on each component that has it.
		public void SendMessage(string methodName, object value = null)
		{
			// In this stub, a method name that no component has is skipped silently, while Unity's
			// default SendMessage logs an error when there is no receiver.
			foreach (Component component in components.ToArray())
			{
				MethodInfo method = component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				method?.Invoke(component, method.GetParameters().Length == 0 ? null : new[] { value });
			}
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public string name => gameObject.name;
		public string tag => gameObject.tag;
		public T GetComponent<T>() => gameObject.GetComponent<T>();
	}

	public class MonoBehaviour : Component { }

	// No parents: localPosition is position.
	public class Transform : Component
	{
		public Vector3 position, localEulerAngles;
		public Vector3 localPosition { get => position; set => position = value; }
		public Vector3 forward => TransformDirection(Vector3.forward);
		public void Translate(float x, float y, float z) => position = position + TransformDirection(new Vector3(x, y, z));

		// Turns about z, then x, then y, as Unity does.
		public Vector3 TransformDirection(Vector3 d)
		{
			Turn(ref d.x, ref d.y, localEulerAngles.z);
			Turn(ref d.y, ref d.z, localEulerAngles.x);
			Turn(ref d.z, ref d.x, localEulerAngles.y);
			return d;
		}

		static void Turn(ref float a, ref float b, float degrees)
		{
			float t = degrees * MathF.PI / 180, a0 = a;
			a = a0 * MathF.Cos(t) - b * MathF.Sin(t);
			b = a0 * MathF.Sin(t) + b * MathF.Cos(t);
		}
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 forward => new Vector3(0, 0, 1);
		public float this[int i] => i == 0 ? x : i == 1 ? y : z;
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
		public override string ToString() => "(" + x + ", " + y + ", " + z + ")";
	}

	public struct Ray { }
	public struct Color { public float r, g, b, a; public static readonly Color red = new Color { r = 1, a = 1 }; }
	public struct RaycastHit { public Collider collider; public Vector3 point; }

	public static class Physics
	{
		// The nearest active BoxCollider within maxDistance; direction is a unit vector.
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = new RaycastHit();
			float best = float.PositiveInfinity;
			foreach (GameObject g in GameObject.all)
			{
				BoxCollider box = g.GetComponent<BoxCollider>();
				if (!box || !g.activeSelf)
					continue;
				// Slab test; dividing by a zero component gives infinities that keep or drop the box.
				float near = float.NegativeInfinity, far = maxDistance;
				for (int k = 0; k < 3; k++)
				{
					// Each box is axis-aligned at the object's position, and its rotation and
					// scale are ignored, unlike Unity's colliders, which turn and scale with their
					// transform.
					float o = origin[k] - g.transform.position[k], h = box.size[k] / 2;
					float t1 = (-h - o) / direction[k], t2 = (h - o) / direction[k];
					near = Math.Max(near, Math.Min(t1, t2));
					far = Math.Min(far, Math.Max(t1, t2));
				}
				// A box that the ray starts in (near < 0) is not hit.
				if (near >= 0 && near <= far && near < best)
				{
					best = near;
					hitInfo.collider = box;
					hitInfo.point = origin + direction * near;
				}
			}
			return hitInfo.collider;
		}
	}

	public class Collider : Component { }
	public class BoxCollider : Collider { public Vector3 size = new Vector3(1, 1, 1); }
	public class Collision { public Collider collider; }
	public class Material : Object { }
	public class SkinnedMeshRenderer : Component { public Material material; }

	public class Animation : Component
	{
		public bool isPlaying { get; private set; }
		/// <summary>
		/// In this stub nothing ever sets isPlaying back to false, whereas in Unity it turns false
		/// when the clip ends.
		/// </summary>
		public void Play() => isPlaying = true;
	}

	public class Animator : Component
	{
		readonly Dictionary<string, float> floats = new Dictionary<string, float>();
		public float GetFloat(string name) => floats.GetValueOrDefault(name);
		public void SetFloat(string name, float value) => floats[name] = value;
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
		public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
		public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
	}

	public static class Time { public static float deltaTime, timeScale = 1; }
	public static class AudioListener { public static float volume = 1; }

	public static class PlayerPrefs
	{
		/// <summary>
		/// Values live only in memory for this process, whereas Unity saves PlayerPrefs to disk.
		/// </summary>
		static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
		public static int GetInt(string key) => ints.GetValueOrDefault(key);
		public static void SetInt(string key, int value) => ints[key] = value;
	}

	public static class Application
	{
		public static string bundleIdentifier = "";
		public static void OpenURL(string url) => Console.WriteLine("OpenURL " + url);
		public static void Quit() => Console.WriteLine("Quit");
		public static void LoadLevel(string name) => SceneManager.active = new Scene { name = name };
	}
}

namespace UnityEngine.SceneManagement
{
	public struct Scene { public string name; public int buildIndex; }

	public static class SceneManager
	{
		internal static Scene active;
		public static Scene GetActiveScene() => active;
		public static void LoadScene(int sceneBuildIndex) => active = new Scene { buildIndex = sceneBuildIndex };
	}
}
