// Stand-in for the Unity engine (UnityEngine, UnityEngine.UI), not Unity itself: only the members that
// the game's scripts call, and a frame loop in scene time (Engine) that the start steps.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public struct Vector3 {
		public float x, y, z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 operator + (Vector3 a, Vector3 b) => new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator - (Vector3 a, Vector3 b) => new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator * (Vector3 a, float f) => new Vector3 (a.x * f, a.y * f, a.z * f);
	}

	public struct Quaternion { }

	public record struct Color (float r, float g, float b, float a) {
		public static Color red => new Color (1, 0, 0, 1);
		public static Color black => new Color (0, 0, 0, 1);
	}

	/// <summary>
	/// This stub uses a fixed, writable 800, whereas in Unity Screen.height is a read-only property
	/// giving the current screen height in pixels.
	/// </summary>
	public static class Screen { public static int height = 800; }

	public static class Random {
		static readonly System.Random rng = new System.Random ();
		public static float Range (float min, float max) => min + (float)rng.NextDouble () * (max - min);
		public static int Range (int min, int max) => rng.Next (min, max);
	}

	public static class Debug { public static void Log (object message) => Console.WriteLine (message); }

	// Ints by key, read from and written to one file per player (none while path is null).
	public static class PlayerPrefs {
		public static string path = Path.Combine (Environment.GetFolderPath (Environment.SpecialFolder.LocalApplicationData), "flowers", "PlayerPrefs.txt");
		static Dictionary<string, int> store;
		static Dictionary<string, int> Store => store ??= File.Exists (path)
			? File.ReadAllLines (path).Select (l => l.Split ('=')).ToDictionary (p => p[0], p => int.Parse (p[1])) : new ();
		public static int GetInt (string key, int defaultValue = 0) => Store.TryGetValue (key, out int v) ? v : defaultValue;
		public static void SetInt (string key, int value) => Store[key] = value;
		public static void DeleteAll () => Store.Clear ();
		public static void Save () {
			if (path == null) return;
			Directory.CreateDirectory (Path.GetDirectoryName (path));
			File.WriteAllLines (path, Store.Select (p => p.Key + "=" + p.Value));
		}
	}

	public static class Application {
		public static void LoadLevel (string name) => Engine.level = name;
		public static void Quit () { PlayerPrefs.Save (); Engine.quit = true; }
	}

	public class Component {
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public string name { get => gameObject.name; set => gameObject.name = value; }
		internal Component Clone () => (Component)MemberwiseClone ();
	}

	public class Transform : Component {
		public Vector3 position, localScale = new Vector3 (1, 1, 1);
		public Quaternion rotation;
		public Transform parent;
	}

	public class GameObject {
		public string name;
		public bool activeSelf = true, destroyed;
		public readonly List<Component> components = new ();
		public Transform transform;

		// Joins the scene, as in Unity.
		public GameObject (string name) { this.name = name; transform = AddComponent<Transform> (); Engine.objects.Add (this); }

		public T AddComponent<T> () where T : Component, new () { T c = new T { gameObject = this }; components.Add (c); return c; }
		public T GetComponent<T> () => components.OfType<T> ().FirstOrDefault ();
		public void SetActive (bool value) => activeSelf = value;
		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public static GameObject Find (string name) => Engine.objects.FirstOrDefault (o => o.name == name && o.activeInHierarchy);

		// The scripts' receivers take no parameter, so the value is not handed on.
		public void SendMessage (string methodName, object value) {
			// A method name that no script defines is skipped silently in this stub, whereas
			// Unity's SendMessage with its default options logs an error when nothing receives it.
			foreach (MonoBehaviour b in components.OfType<MonoBehaviour> ().ToList ()) b.Call (methodName);
		}
	}

	public class MonoBehaviour : Component {
		const BindingFlags Any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
		internal bool awake, started;

		internal void Call (string method) => GetType ().GetMethod (method, Any)?.Invoke (this, null);

		public void Invoke (string methodName, float time) => Engine.invokes.Add ((Engine.time + time, this, methodName));

		/// <summary>
		/// Destruction here is immediate and removes the object from the scene list at once,
		/// whereas Unity's Destroy takes effect only after the current Update loop.
		/// </summary>
		public static void Destroy (GameObject obj) {
			obj.destroyed = true;
			Engine.objects.Remove (obj);
			Engine.invokes.RemoveAll (i => i.target.gameObject == obj);
			foreach (GameObject child in Engine.objects.Where (o => o.transform.parent == obj.transform).ToList ()) Destroy (child);
		}

		public static GameObject Instantiate (GameObject original, Vector3 position, Quaternion rotation) {
			GameObject clone = new GameObject (original.name + "(Clone)") { activeSelf = original.activeSelf };
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			clone.transform.localScale = original.transform.localScale;
			foreach (Component c in original.components.Where (c => !(c is Transform))) {
				Component copy = c.Clone ();
				copy.gameObject = clone;
				// Awake waits for the next Engine.Step in this stub, whereas Unity runs Awake of
				// an active clone during Instantiate; children are not copied here, unlike in
				// Unity.
				if (copy is MonoBehaviour b) b.awake = b.started = false;
				clone.components.Add (copy);
			}
			return clone;
		}
	}

	// The frame loop that Unity runs, in scene time: the start builds scenes through the builders it registers and steps frames.
	public static class Engine {
		public static readonly Dictionary<string, Action> scenes = new ();
		public static readonly List<GameObject> objects = new ();
		public static readonly List<(float at, MonoBehaviour target, string method)> invokes = new ();
		public static float time;
		public static string level;
		public static bool quit;

		public static void Load (string name) {
			foreach (GameObject o in objects.ToList ()) MonoBehaviour.Destroy (o);
			level = null;
			scenes[name] ();
		}

		static IEnumerable<MonoBehaviour> Live () => objects.SelectMany (o => o.components).OfType<MonoBehaviour> ().ToList ()
			.Where (b => !b.gameObject.destroyed && b.gameObject.activeInHierarchy);

		public static void Step (float dt) {
			foreach (MonoBehaviour b in Live ().Where (b => !b.awake)) { b.awake = true; b.Call ("Awake"); }
			foreach (MonoBehaviour b in Live ().Where (b => !b.started)) { b.started = true; b.Call ("Start"); }
			foreach (MonoBehaviour b in Live ()) b.Call ("Update");
			time += dt;
			foreach (var i in invokes.Where (i => i.at <= time).OrderBy (i => i.at).ToList ()) {
				invokes.Remove (i);
				if (!i.target.gameObject.destroyed) i.target.Call (i.method);
			}
			DG.Tweening.Tween.StepAll (dt);
			if (level != null) Load (level);
		}
	}
}

namespace UnityEngine.UI {
	public class Text : Component { public string text = ""; public Color color; }

	public class Button : Component { public bool enabled = true; public Action onClick; }
}
