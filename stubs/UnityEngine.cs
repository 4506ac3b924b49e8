// Stand-in for the Unity engine: the members that the game's scripts and the example call, and the host's part that loads a scene and runs its frames.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class GameObject
	{
		public static List<GameObject> all = new List<GameObject> ();
		public List<Component> components = new List<Component> ();
		public string name;
		public Transform transform;
		bool active = true;

		public GameObject (string name)
		{
			this.name = name;
			transform = AddComponent<Transform> ();
			all.Add (this);
		}

		public GameObject gameObject => this;
		public bool activeSelf => active;
		/// <summary>
		/// Here the same as activeSelf, as objects have no parents; in Unity an inactive parent
		/// makes it false.
		/// </summary>
		public bool activeInHierarchy => active;
		public void SetActive (bool value) => active = value;
		public T GetComponent<T> () => components.OfType<T> ().FirstOrDefault ();

		public T AddComponent<T> () where T : Component, new()
		{
			// No Awake is sent here; Unity calls a script's Awake at once when it is added to an
			// active object.
			T component = new T { gameObject = this };
			components.Add (component);
			return component;
		}

		// Calls the method of that name on each script of the object, private ones too.
		public void SendMessage (string methodName)
		{
			// A name no script has is skipped silently here, where Unity's SendMessage by default
			// logs an error.
			foreach (Component c in components.ToArray ()) {
				Engine.Call (c, methodName);
			}
		}
	}

	public class Component
	{
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public string name => gameObject.name;
		public T GetComponent<T> () => gameObject.GetComponent<T> ();
	}

	public class MonoBehaviour : Component
	{
		public void Invoke (string methodName, float time)
		{
			Engine.invokes.Add (new KeyValuePair<float, Action> (Time.time + time, () => Engine.Call (this, methodName)));
		}

		public static void print (object message) => Debug.Log (message);
	}

	public class Transform : Component
	{
		public Vector3 position, eulerAngles, localScale = new Vector3 (1, 1, 1);
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3 (float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		/// <summary>
		/// Any index but 0 or 1 gives z here; Unity throws for an index outside 0 to 2.
		/// </summary>
		public float this [int i] => i == 0 ? x : i == 1 ? y : z;
		public static Vector3 operator + (Vector3 a, Vector3 b) => new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator - (Vector3 a, Vector3 b) => a + b * -1;
		public static Vector3 operator * (Vector3 a, float d) => new Vector3 (a.x * d, a.y * d, a.z * d);
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color (float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
	}

	public static class Mathf
	{
		public const float PI = (float)Math.PI, Deg2Rad = PI / 180;
		public static float Sin (float f) => (float)Math.Sin (f);
		public static float Cos (float f) => (float)Math.Cos (f);
	}

	public static class Random
	{
		static System.Random random = new System.Random ();
		public static float Range (float min, float max) => min + (float)random.NextDouble () * (max - min);
		public static int Range (int min, int max) => random.Next (min, max);
	}

	public static class Time
	{
		/// <summary>
		/// Fixed at 1/30 s here; Unity measures each frame.
		/// </summary>
		public static float time, deltaTime = 1 / 30f;
	}

	public static class Debug
	{
		public static void Log (object message) => Console.WriteLine (message);
	}

	public static class Application
	{
		public static string loadedLevelName;

		public static void LoadLevel (string name)
		{
			Debug.Log ("LoadLevel " + name);
			// Only records the name; Unity also replaces the scene's objects.
			loadedLevelName = name;
		}
	}

	public static class PlayerPrefs
	{
		static Dictionary<string, object> prefs = new Dictionary<string, object> ();
		public static int GetInt (string key, int defaultValue = 0) => prefs.TryGetValue (key, out object v) && v is int i ? i : defaultValue;
		public static string GetString (string key, string defaultValue = "") => prefs.TryGetValue (key, out object v) && v is string s ? s : defaultValue;
		public static void SetInt (string key, int value) => prefs [key] = value;
		public static void SetString (string key, string value) => prefs [key] = value;
		public static bool HasKey (string key) => prefs.ContainsKey (key);
	}

	public static class Input
	{
		// Set by the host for a tap: button 0 is down for one frame.
		public static bool mouseButtonDown;
		public static Vector3 mousePosition;

		public static bool GetMouseButtonDown (int button) => button == 0 && mouseButtonDown;
	}

	public struct Ray
	{
		public Vector3 origin, direction;

		public Ray (Vector3 origin, Vector3 direction)
		{
			this.origin = origin;
			this.direction = direction;
		}
	}

	public struct RaycastHit
	{
		public Collider collider;
	}

	// A box of the object's position and scale.
	public class Collider : Component
	{
	}

	public class Camera : Component
	{
		public int pixelWidth = 800, pixelHeight = 480;

		// Looks along its forward axis, turned about the vertical by eulerAngles.y.
		public Ray ScreenPointToRay (Vector3 position)
		{
			float a = transform.eulerAngles.y * Mathf.Deg2Rad, x = (position.x - pixelWidth / 2f) / pixelHeight;
			return new Ray (transform.position, new Vector3 (x * Mathf.Cos (a) + Mathf.Sin (a), (position.y - pixelHeight / 2f) / pixelHeight, Mathf.Cos (a) - x * Mathf.Sin (a)));
		}
	}

	public static class Physics
	{
		public static bool Raycast (Ray ray, out RaycastHit hitInfo)
		{
			hitInfo = new RaycastHit ();
			float nearest = float.MaxValue;
			foreach (GameObject go in GameObject.all) {
				Collider collider = go.GetComponent<Collider> ();
				if (collider == null || !go.activeSelf) {
					continue;
				}
				Vector3 p = go.transform.position, s = go.transform.localScale;
				float near = 0, far = float.MaxValue;
				for (int i = 0; i < 3; i++) {
					float t1 = (p [i] - s [i] / 2 - ray.origin [i]) / ray.direction [i], t2 = (p [i] + s [i] / 2 - ray.origin [i]) / ray.direction [i];
					near = Math.Max (near, Math.Min (t1, t2));
					far = Math.Min (far, Math.Max (t1, t2));
				}
				if (near <= far && near < nearest) {
					nearest = near;
					hitInfo.collider = collider;
				}
			}
			return hitInfo.collider != null;
		}
	}

	public class Sprite
	{
	}

	public class AudioClip
	{
		public string name;
	}

	public class AudioSource : Component
	{
		public AudioClip clip;
		public bool loop;

		public void Play ()
		{
			Debug.Log ("AudioSource plays " + clip.name + (loop ? ", looping" : ""));
		}
	}

	// The host's part: loads the scene and runs its frames.
	public static class Engine
	{
		public static List<KeyValuePair<float, Action>> invokes = new List<KeyValuePair<float, Action>> ();

		public static void Call (Component c, string methodName)
		{
			c.GetType ().GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes)?.Invoke (c, null);
		}

		public static void Load ()
		{
			foreach (GameObject go in GameObject.all.ToArray ()) {
				// Inactive objects get Awake and Start here too; Unity waits until they are first
				// active.
				go.SendMessage ("Awake");
			}
			foreach (GameObject go in GameObject.all.ToArray ()) {
				go.SendMessage ("Start");
			}
		}

		public static void Run (float seconds)
		{
			for (int frame = 0; frame < seconds / Time.deltaTime; frame++) {
				Time.time += Time.deltaTime;
				foreach (var due in invokes.FindAll (i => i.Key <= Time.time)) {
					invokes.Remove (due);
					due.Value ();
				}
				foreach (GameObject go in GameObject.all.ToArray ()) {
					if (go.activeSelf) {
						go.SendMessage ("Update");
					}
				}
				Input.mouseButtonDown = false;
			}
		}
	}
}
