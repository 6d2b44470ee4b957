// Stand-in for the Unity engine (UnityEngine, UnityEngine.UI, UnityEngine.SceneManagement), which can't be had here:
// a plain in-memory scene of objects and behaviours that the host (the start, the tests) steps frame by frame.
// Only the members the scripts in src/ call, and Engine, the host's side of it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public static readonly List<GameObject> objects = new List<GameObject> ();
		internal static readonly List<Behaviour> behaviours = new List<Behaviour> ();
		static readonly List<Job> jobs = new List<Job> ();
		static double now;
		static Dictionary<FieldInfo, object> launch;

		class Job { public Behaviour owner; public double due; public Action act; public IEnumerator routine; }

		// A new launch of the game: an empty scene, no pending calls, and the game's statics as a fresh load leaves them.
		// PlayerPrefs stay, as they do on the device.
		public static void Reset (Assembly game) {
			objects.Clear (); behaviours.Clear (); jobs.Clear (); Input.held.Clear (); Input.heldBefore.Clear ();
			now = 0; Time.timeScale = 1; AudioListener.volume = 1;
			Application.platform = RuntimePlatform.LinuxPlayer;
			RenderSettings.fog = false; RenderSettings.skybox = null;
			launch ??= game.GetTypes ().SelectMany (t => t.GetFields (BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
				.Where (f => !f.IsLiteral && !f.IsInitOnly).ToDictionary (f => f, f => f.GetValue (null));
			foreach (var field in launch) field.Key.SetValue (null, field.Value);
		}

		// One frame: Start for behaviours not yet started, Update for each, then the Invokes and coroutines due.
		public static void Step (float seconds) {
			Time.deltaTime = seconds * Time.timeScale;
			now += Time.deltaTime;
			var due = jobs.Where (j => j.due <= now).ToList ();
			foreach (var b in behaviours.ToList ())
				if (b.isActiveAndEnabled && !b.started) { b.started = true; b.Send ("Start"); }
			foreach (var b in behaviours.ToList ())
				if (b.isActiveAndEnabled) b.Send ("Update");
			foreach (var j in due)
				if (jobs.Remove (j) && (j.owner == null || !j.owner.gameObject.destroyed)) Guard (j.act);
			Input.heldBefore.Clear (); Input.heldBefore.UnionWith (Input.held);
		}

		internal static void Later (Behaviour owner, float delay, Action act, IEnumerator routine = null) {
			jobs.Add (new Job { owner = owner, due = now + delay, act = act, routine = routine });
		}

		internal static void Resume (Behaviour owner, IEnumerator routine) {
			if (routine.MoveNext ())
				Later (owner, routine.Current is WaitForSeconds wait ? wait.seconds : 0, () => Resume (owner, routine), routine);
		}

		internal static void Stop (IEnumerator routine) {
			jobs.RemoveAll (j => j.routine == routine);
		}

		// As the engine's console: an exception from a script is printed and the frame goes on.
		internal static void Guard (Action act) {
			try { act (); }
			catch (Exception e) {
				if (e is TargetInvocationException) e = e.InnerException;
				Debug.Log (e.GetType ().Name + ": " + e.Message);
			}
		}
	}

	public class Object
	{
		public string name;

		/// <summary>
		/// Destroys the object at once and takes only GameObjects, casting its argument. Unity
		/// waits until the end of the frame and also accepts components.
		/// </summary>
		public static void Destroy (Object obj) {
			var go = (GameObject)obj;
			if (go.destroyed) return;
			go.destroyed = true;
			Engine.objects.Remove (go);
			go.transform.parent?.children.Remove (go.transform);
			go.Sync ();
			Engine.behaviours.RemoveAll (b => b.gameObject == go);
			foreach (var child in go.transform.children.ToList ()) Destroy (child.gameObject);
		}

		public static void DontDestroyOnLoad (Object target) {
			((GameObject)target).kept = true;
		}

		/// <summary>
		/// Copies only the name and tag, with no components or children, unlike Unity, which clones
		/// the whole object.
		/// </summary>
		public static GameObject Instantiate (GameObject original, Vector3 position, Quaternion rotation) {
			var copy = new GameObject (original.name + "(Clone)") { tag = original.tag };
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}

		public static T FindObjectOfType<T> () {
			return Engine.objects.Where (o => o.activeInHierarchy).Select (o => o.GetComponent<T> ()).FirstOrDefault (c => c != null);
		}

		public override string ToString () { return name; }
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public readonly Transform transform;
		public bool activeSelf { get; private set; } = true;
		internal bool destroyed, kept;
		readonly List<Component> components = new List<Component> ();

		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform> ();
			Engine.objects.Add (this);
		}

		public bool activeInHierarchy {
			get { return !destroyed && activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		// Attaches a component; a behaviour gets its Awake and OnEnable once its object is active.
		public T AddComponent<T> () where T : Component, new () {
			var component = new T { gameObject = this };
			components.Add (component);
			if (component is Behaviour behaviour) {
				Engine.behaviours.Add (behaviour);
				behaviour.Sync ();
			}
			return component;
		}

		public T GetComponent<T> () {
			return components.OfType<T> ().FirstOrDefault ();
		}

		public void SetActive (bool value) {
			activeSelf = value;
			Sync ();
		}

		internal void Sync () {
			foreach (var behaviour in components.OfType<Behaviour> ().ToList ()) behaviour.Sync ();
			foreach (var child in transform.children.ToList ()) child.gameObject.Sync ();
		}

		// Calls the method on each of the object's behaviours that has it: how the host delivers triggers.
		public void SendMessage (string methodName, object value) {
			foreach (var behaviour in components.OfType<Behaviour> ().ToList ()) behaviour.Send (methodName, value);
		}

		/// <summary>
		/// Matches the name alone, where Unity also accepts a path of names separated by '/'.
		/// </summary>
		public static GameObject Find (string name) {
			return Engine.objects.FirstOrDefault (o => o.activeInHierarchy && o.name == name);
		}

		public static GameObject FindGameObjectWithTag (string tag) {
			return Engine.objects.FirstOrDefault (o => o.activeInHierarchy && o.tag == tag);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }

		public T GetComponent<T> () {
			return gameObject.GetComponent<T> ();
		}
	}

	public class Behaviour : Component
	{
		bool awake, isEnabled = true;
		internal bool started;
		public bool isActiveAndEnabled { get; private set; }

		public bool enabled {
			get { return isEnabled; }
			set { isEnabled = value; Sync (); }
		}

		internal void Sync () {
			if (gameObject.activeInHierarchy && !awake) { awake = true; Send ("Awake"); }
			bool on = gameObject.activeInHierarchy && isEnabled;
			if (on == isActiveAndEnabled) return;
			isActiveAndEnabled = on;
			Send (on ? "OnEnable" : "OnDisable");
		}

		internal void Send (string message, params object[] args) {
			var method = GetType ().GetMethod (message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method != null) Engine.Guard (() => method.Invoke (this, args));
		}
	}

	public class MonoBehaviour : Behaviour
	{
		public void Invoke (string methodName, float time) {
			Engine.Later (this, time, () => Send (methodName));
		}

		public Coroutine StartCoroutine (IEnumerator routine) {
			Engine.Resume (this, routine);
			return new Coroutine ();
		}

		public void StopCoroutine (IEnumerator routine) {
			Engine.Stop (routine);
		}

		public static void print (object message) {
			Debug.Log (message);
		}
	}

	public class Coroutine { }

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	public class Transform : Component
	{
		/// <summary>
		/// A plain field: moving a parent leaves its children where they are, unlike Unity.
		/// </summary>
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		public Vector3 forward = new Vector3 (0, 0, 1);
		public Transform parent { get; private set; }
		internal readonly List<Transform> children = new List<Transform> ();
		public int childCount { get { return children.Count; } }

		public Transform GetChild (int index) {
			return children [index];
		}

		public void SetParent (Transform newParent) {
			parent?.children.Remove (this);
			parent = newParent;
			newParent.children.Add (this);
			gameObject.Sync ();
		}

		/// <summary>
		/// Sets only forward and leaves rotation alone; Unity turns the rotation, and forward
		/// follows from it.
		/// </summary>
		public void LookAt (Transform target) {
			forward = (target.position - position).normalized;
		}
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z); }
		public float magnitude { get { return (float)Math.Sqrt (x * x + y * y + z * z); } }
		/// <summary>
		/// A zero vector gives NaN parts here, where Unity returns the zero vector.
		/// </summary>
		public Vector3 normalized { get { return new Vector3 (x / magnitude, y / magnitude, z / magnitude); } }
		public override string ToString () { return string.Format (CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1})", x, y, z); }
	}

	public struct Quaternion
	{
		public float x, y, z, w;
		public static Quaternion identity { get { return new Quaternion { w = 1 }; } }
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color (float r, float g, float b) { this.r = r; this.g = g; this.b = b; a = 1; }
		public static Color white { get { return new Color (1, 1, 1); } }
		public static Color grey { get { return new Color (0.5f, 0.5f, 0.5f); } }
		public override string ToString () { return string.Format (CultureInfo.InvariantCulture, "RGBA({0:F3}, {1:F3}, {2:F3}, {3:F3})", r, g, b, a); }
	}

	public class Material : Object { }
	public class AudioClip : Object { }
	public class Collider : Component { }

	public class Light : Behaviour
	{
		public float intensity = 1;
		public Color color = Color.white;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public void Play () { Debug.Log ("sound: " + clip + (loop ? " (looping)" : "")); }
		public void PlayOneShot (AudioClip oneShot) { Debug.Log ("sound: " + oneShot); }
	}

	public static class AudioListener { public static float volume = 1; }

	public class ParticleSystem : Component
	{
		public void Play () { Debug.Log ("particles: " + gameObject.name); }
	}

	public class Animator : Behaviour
	{
		readonly Dictionary<string, bool> bools = new Dictionary<string, bool> ();
		public void SetBool (string name, bool value) { bools [name] = value; }
		public bool GetBool (string name) { return bools.TryGetValue (name, out var value) && value; }
	}

	public static class RenderSettings
	{
		public static bool fog;
		public static Material skybox;
	}

	public static class Time
	{
		public static float timeScale = 1, deltaTime;
	}

	public enum RuntimePlatform { OSXPlayer, IPhonePlayer, Android, LinuxPlayer }

	// The device the game runs on: a setting of the host's.
	public static class Application
	{
		public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
	}

	public enum KeyCode { Escape = 27 }

	// The keys held this frame: the host holds and lets go of them.
	public static class Input
	{
		public static readonly HashSet<KeyCode> held = new HashSet<KeyCode> ();
		internal static readonly HashSet<KeyCode> heldBefore = new HashSet<KeyCode> ();
		// Down only on the first frame that the key is held.
		public static bool GetKeyDown (KeyCode key) { return held.Contains (key) && !heldBefore.Contains (key); }
	}

	public static class Debug
	{
		public static void Log (object message) { Console.WriteLine (message); }
	}

	public static class Random
	{
		static System.Random random = new System.Random ();
		public static void InitState (int seed) { random = new System.Random (seed); }
		public static int Range (int min, int max) { return random.Next (min, max); }
	}

	// In memory, for as long as the process runs.
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, int> ints = new Dictionary<string, int> ();
		public static int GetInt (string key) { return ints.TryGetValue (key, out var value) ? value : 0; }
		public static void SetInt (string key, int value) { ints [key] = value; }
		public static void DeleteAll () { ints.Clear (); }
	}

	public class HeaderAttribute : Attribute { public HeaderAttribute (string header) { } }
	public class SpaceAttribute : Attribute { public SpaceAttribute (float height) { } }
}

namespace UnityEngine.UI
{
	public class Text : Behaviour { public string text = ""; }
}

namespace UnityEngine.SceneManagement
{
	public struct Scene { public string name; }

	public static class SceneManager
	{
		static string active = "";

		// Destroys every object not kept with DontDestroyOnLoad (their children go with them).
		public static void LoadScene (string sceneName) {
			foreach (var o in Engine.objects.ToList ())
				if (o.transform.parent == null && !o.kept) Object.Destroy (o);
			active = sceneName;
		}

		public static Scene GetActiveScene () { return new Scene { name = active }; }
	}
}
