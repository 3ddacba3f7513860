// Stand-in for the Unity engine (UnityEngine, UnityEngine.UI, UnityScript.Lang): only the members the
// game's scripts call, working on plain objects, with no rendering and no physics. Host, at the end,
// is not Unity's: it is the handle with which a host program registers scenes and steps frames.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using UnityEngine;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;

		public virtual string name { get; set; }

		public static void Destroy (Object obj)
		{
			Host.destroyQueue.Add (obj);
		}

		public static T FindObjectOfType<T> ()
		{
			return FindObjectsOfType<T> ().FirstOrDefault ();
		}

		public static T[] FindObjectsOfType<T> ()
		{
			return Host.objects.Where (o => o.activeInHierarchy).SelectMany (o => o.components).OfType<T> ().ToArray ();
		}

		public static implicit operator bool (Object obj)
		{
			return (object)obj != null && !obj.destroyed;
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public Transform transform;
		internal List<Component> components = new List<Component> ();
		bool active = true;

		public GameObject (string name, params Type[] types)
		{
			this.name = name;
			transform = types.Contains (typeof (RectTransform)) ? new RectTransform () : new Transform ();
			transform.gameObject = this;
			components.Add (transform);
			foreach (Type type in types.Where (t => t != typeof (RectTransform))) {
				AddComponent (type);
			}
			Host.objects.Add (this);
		}

		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		public AudioSource audio { get { return GetComponent<AudioSource> (); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody> (); } }
		public Animation animation { get { return GetComponent<Animation> (); } }
		public Collider collider { get { return GetComponent<Collider> (); } }

		public void SetActive (bool value)
		{
			// This only sets the flag; Unity would also send OnEnable or OnDisable.
			active = value;
		}

		public Component AddComponent (Type type)
		{
			// Awake is not called here. Unity wakes a new component on an active object at once,
			// while this stub waits for Host's next Load or Frame.
			Component component = (Component)Activator.CreateInstance (type);
			component.gameObject = this;
			components.Add (component);
			return component;
		}

		public T AddComponent<T> () where T : Component
		{
			return (T)AddComponent (typeof (T));
		}

		public Component GetComponent (Type type)
		{
			return components.FirstOrDefault (type.IsInstanceOfType);
		}

		public T GetComponent<T> ()
		{
			return components.OfType<T> ().FirstOrDefault ();
		}

		public T[] GetComponentsInChildren<T> ()
		{
			if (!activeInHierarchy) {
				return new T[0];
			}
			return components.OfType<T> ().Concat (transform.children.SelectMany (c => c.gameObject.GetComponentsInChildren<T> ())).ToArray ();
		}

		public void SendMessage (string methodName, object value = null)
		{
			bool received = false;
			foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour> ().ToList ()) {
				received |= behaviour.Call (methodName, value);
			}
			if (!received) {
				Debug.LogError ("SendMessage " + methodName + " has no receiver!");
			}
		}

		public static GameObject Find (string name)
		{
			// Matches whole names only; Unity also reads a name containing '/' as a path through
			// the hierarchy.
			return Host.objects.FirstOrDefault (o => o.name == name && o.activeInHierarchy);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }
		public AudioSource audio { get { return gameObject.audio; } }
		public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
		public Animation animation { get { return gameObject.animation; } }
		public Collider collider { get { return gameObject.collider; } }

		public Component GetComponent (Type type)
		{
			return gameObject.GetComponent (type);
		}

		public T GetComponent<T> ()
		{
			return gameObject.GetComponent<T> ();
		}

		public T[] GetComponentsInChildren<T> ()
		{
			return gameObject.GetComponentsInChildren<T> ();
		}

		public void SendMessage (string methodName, object value = null)
		{
			gameObject.SendMessage (methodName, value);
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public static void print (object message)
		{
			Debug.Log (message);
		}

		public void Invoke (string methodName, float time)
		{
			Host.invokes.Add (Tuple.Create (this, methodName, Time.time + time));
		}

		internal bool Call (string methodName, object value = null)
		{
			MethodInfo method = GetType ().GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method == null) {
				return false;
			}
			try {
				method.Invoke (this, method.GetParameters ().Length == 0 ? null : new[] { value });
			} catch (TargetInvocationException e) {
				ExceptionDispatchInfo.Capture (e.InnerException).Throw ();
			}
			return true;
		}
	}

	public class Transform : Component
	{
		Transform parentTransform;
		internal List<Transform> children = new List<Transform> ();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = new Vector3 (1, 1, 1);

		public Transform parent {
			get { return parentTransform; }
			set {
				Vector3 worldPosition = position;
				Quaternion worldRotation = rotation;
				if (parentTransform != null) {
					parentTransform.children.Remove (this);
				}
				parentTransform = value;
				if (value != null) {
					value.children.Add (this);
				}
				position = worldPosition;
				rotation = worldRotation;
			}
		}

		public Vector3 position {
			// Parent scale is ignored here, while Unity's world position includes the parents'
			// localScale.
			get { return parent == null ? localPosition : parent.position + parent.rotation * localPosition; }
			set { localPosition = parent == null ? value : Quaternion.Inverse (parent.rotation) * (value - parent.position); }
		}

		public Quaternion rotation {
			get { return parent == null ? localRotation : parent.rotation * localRotation; }
			set { localRotation = parent == null ? value : Quaternion.Inverse (parent.rotation) * value; }
		}

		public Vector3 eulerAngles { get { return rotation.eulerAngles; } }
		public Vector3 localEulerAngles { get { return localRotation.eulerAngles; } set { localRotation = Quaternion.Euler (value); } }

		public void Rotate (Vector3 eulers)
		{
			localRotation = localRotation * Quaternion.Euler (eulers);
		}

		public Transform FindChild (string name)
		{
			// Looks only at direct children by exact name; Unity also accepts a path containing
			// '/'.
			return children.FirstOrDefault (c => c.name == name);
		}

		public Transform GetChild (int index)
		{
			return children [index];
		}
	}

	public class RectTransform : Transform
	{
		public Vector2 anchoredPosition {
			// These are just the x and y of localPosition. In Unity, anchoredPosition is measured
			// from the anchors, so it can differ from localPosition.
			get { return localPosition; }
			set { localPosition = new Vector3 (value.x, value.y, localPosition.z); }
		}
	}

	public struct Vector2
	{
		public float x, y;

		public Vector2 (float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		public static implicit operator Vector3 (Vector2 v)
		{
			return new Vector3 (v.x, v.y, 0);
		}

		public static implicit operator Vector2 (Vector3 v)
		{
			return new Vector2 (v.x, v.y);
		}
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

		public static Vector3 forward { get { return new Vector3 (0, 0, 1); } }
		public float magnitude { get { return (float)Math.Sqrt (Dot (this, this)); } }

		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator * (Vector3 a, float d) { return new Vector3 (a.x * d, a.y * d, a.z * d); }

		public static float Dot (Vector3 a, Vector3 b)
		{
			return a.x * b.x + a.y * b.y + a.z * b.z;
		}

		public static float Distance (Vector3 a, Vector3 b)
		{
			return (a - b).magnitude;
		}

		public static Vector3 Lerp (Vector3 a, Vector3 b, float t)
		{
			return a + (b - a) * Mathf.Clamp01 (t);
		}

		// Turns the direction and blends the length, as Unity does for positions.
		public static Vector3 Slerp (Vector3 a, Vector3 b, float t)
		{
			t = Mathf.Clamp01 (t);
			float lengthA = a.magnitude, lengthB = b.magnitude;
			if (lengthA < 1e-5f || lengthB < 1e-5f) {
				return Lerp (a, b, t);
			}
			Vector3 from = a * (1 / lengthA), to = b * (1 / lengthB);
			float cos = Math.Clamp (Dot (from, to), -1, 1);
			Vector3 across = to - from * cos;
			if (across.magnitude < 1e-5f) {
				return Lerp (a, b, t);
			}
			float angle = (float)Math.Acos (cos) * t;
			Vector3 direction = from * (float)Math.Cos (angle) + across * ((float)Math.Sin (angle) / across.magnitude);
			return direction * (lengthA + (lengthB - lengthA) * t);
		}

		public override string ToString ()
		{
			return "(" + x.ToString ("0.0") + ", " + y.ToString ("0.0") + ", " + z.ToString ("0.0") + ")";
		}
	}

	public struct Quaternion
	{
		public float x, y, z, w;

		public Quaternion (float x, float y, float z, float w)
		{
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		public static Quaternion identity { get { return new Quaternion (0, 0, 0, 1); } }

		public static Quaternion operator * (Quaternion a, Quaternion b)
		{
			return new Quaternion (a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y, a.w * b.y + a.y * b.w + a.z * b.x - a.x * b.z,
				a.w * b.z + a.z * b.w + a.x * b.y - a.y * b.x, a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}

		public static Vector3 operator * (Quaternion q, Vector3 v)
		{
			Quaternion r = q * new Quaternion (v.x, v.y, v.z, 0) * Inverse (q);
			return new Vector3 (r.x, r.y, r.z);
		}

		public static Quaternion Inverse (Quaternion q)
		{
			return new Quaternion (-q.x, -q.y, -q.z, q.w);
		}

		// Unity's order: z first, then x, then y.
		public static Quaternion Euler (float x, float y, float z)
		{
			return Axis (y, 0, 1, 0) * Axis (x, 1, 0, 0) * Axis (z, 0, 0, 1);
		}

		public static Quaternion Euler (Vector3 euler)
		{
			return Euler (euler.x, euler.y, euler.z);
		}

		static Quaternion Axis (float degrees, float x, float y, float z)
		{
			double half = degrees * Math.PI / 360;
			float s = (float)Math.Sin (half);
			return new Quaternion (x * s, y * s, z * s, (float)Math.Cos (half));
		}

		public Vector3 eulerAngles {
			get {
				double ex = Math.Asin (Math.Clamp (2 * (w * x - y * z), -1, 1));
				double ey = Math.Atan2 (2 * (x * z + w * y), 1 - 2 * (x * x + y * y));
				double ez = Math.Atan2 (2 * (x * y + w * z), 1 - 2 * (x * x + z * z));
				return new Vector3 (Degrees (ex), Degrees (ey), Degrees (ez));
			}
		}

		static float Degrees (double radians)
		{
			return (float)((radians * 180 / Math.PI % 360 + 360) % 360);
		}

		public static Quaternion RotateTowards (Quaternion from, Quaternion to, float maxDegreesDelta)
		{
			float dot = from.x * to.x + from.y * to.y + from.z * to.z + from.w * to.w;
			if (dot < 0) {
				to = new Quaternion (-to.x, -to.y, -to.z, -to.w);
				dot = -dot;
			}
			float angle = (float)(Math.Acos (Math.Min (dot, 1)) * 360 / Math.PI);
			if (angle <= maxDegreesDelta || angle < 1e-3f) {
				return to;
			}
			double theta = Math.Acos (dot), part = theta * maxDegreesDelta / angle;
			float a = (float)(Math.Sin (theta - part) / Math.Sin (theta)), b = (float)(Math.Sin (part) / Math.Sin (theta));
			return new Quaternion (from.x * a + to.x * b, from.y * a + to.y * b, from.z * a + to.z * b, from.w * a + to.w * b);
		}
	}

	public static class Mathf
	{
		public static float Clamp01 (float value)
		{
			return Math.Clamp (value, 0, 1);
		}

		public static float Lerp (float a, float b, float t)
		{
			return a + (b - a) * Clamp01 (t);
		}

		public static float LerpAngle (float a, float b, float t)
		{
			return a + (((b - a) % 360 + 540) % 360 - 180) * Clamp01 (t);
		}
	}

	public static class Time
	{
		/// <summary>
		/// Host sets this to a fixed 0.02 s times timeScale each frame, where Unity measures the
		/// real frame time.
		/// </summary>
		public static float deltaTime;
		public static float timeScale = 1;
		public static float time;
	}

	public enum RuntimePlatform { LinuxPlayer, Android }

	public static class Application
	{
		public static RuntimePlatform platform;
		public static string loadedLevelName = "";
		public static int loadedLevel = -1;

		public static void LoadLevel (string name)
		{
			Host.pendingLevel = name;
		}

		public static void LoadLevel (int index)
		{
			Host.pendingLevel = Host.sceneNames [index];
		}

		public static void OpenURL (string url)
		{
			// This only logs the address; no browser is opened.
			Debug.Log ("OpenURL " + url);
		}
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Values are kept only in memory and never written to disk, so unlike Unity they are lost
		/// when the program ends.
		/// </summary>
		static Dictionary<string, object> values = new Dictionary<string, object> ();

		public static int GetInt (string key, int defaultValue = 0) { return Get (key, defaultValue); }
		public static float GetFloat (string key, float defaultValue = 0) { return Get (key, defaultValue); }
		public static string GetString (string key, string defaultValue = "") { return Get (key, defaultValue); }
		public static void SetInt (string key, int value) { values [key] = value; }
		public static void SetFloat (string key, float value) { values [key] = value; }
		public static void SetString (string key, string value) { values [key] = value; }

		public static void DeleteAll ()
		{
			values.Clear ();
		}

		static T Get<T> (string key, T defaultValue)
		{
			object value;
			return values.TryGetValue (key, out value) && value is T ? (T)value : defaultValue;
		}
	}

	public class AudioSource : Behaviour
	{
		public float volume = 1;
		public bool isPlaying;

		/// <summary>
		/// No sound plays; Play only sets isPlaying.
		/// </summary>
		public void Play () { isPlaying = true; }
		public void Stop () { isPlaying = false; }
		public void Pause () { isPlaying = false; }
	}

	public static class AudioListener
	{
		public static float volume = 1;
		public static bool pause;
	}

	public class Animator : Behaviour
	{
		/// <summary>
		/// Only bool parameters are stored; no states or clips run, so setting them has no visible
		/// effect.
		/// </summary>
		Dictionary<string, bool> bools = new Dictionary<string, bool> ();

		public void SetBool (string name, bool value)
		{
			bools [name] = value;
		}

		public bool GetBool (string name)
		{
			bool value;
			bools.TryGetValue (name, out value);
			return value;
		}
	}

	public class Animation : Behaviour
	{
		public bool isPlaying;

		public void Play ()
		{
			// Unity's Play returns a bool and clears isPlaying when the clip ends; here the flag
			// stays true.
			isPlaying = true;
		}
	}

	public class Rigidbody : Component
	{
		public bool isKinematic;
		public Vector3 velocity;
	}

	public class Collider : Component { }

	public class WheelCollider : Collider
	{
		public float rpm;
	}

	public class Collision
	{
		public Collider collider;
	}

	public enum KeyCode { Escape }

	public static class Input
	{
		public static bool GetKeyDown (KeyCode key)
		{
			// True only for keys passed to Host.Press during the current frame; there is no device
			// input.
			return Host.keysDown.Contains (key);
		}
	}

	public class Camera : Behaviour
	{
		public static Camera main { get { return FindObjectsOfType<Camera> ().FirstOrDefault (c => c.enabled && c.tag == "MainCamera"); } }
	}

	public static class Debug
	{
		public static void Log (object message)
		{
			// Messages go to Host.log rather than Unity's console, and Program prints them.
			Host.log.Add ("" + message);
		}

		public static void LogError (object message)
		{
			Host.log.Add ("Error: " + message);
		}
	}

	public class SpriteRenderer : Behaviour { }
	public class Material : Object { }
	public class Sprite : Object { }

	// The device: each call into Java is logged with its arguments.
	public class AndroidJavaObject
	{
		protected string className;

		public AndroidJavaObject (string className)
		{
			this.className = className;
		}

		public void Call (string methodName, params object[] args)
		{
			Debug.Log ("Android " + className + "." + methodName + "(" + string.Join (", ", args) + ")");
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass (string className) : base (className) { }

		public T CallStatic<T> (string methodName, params object[] args) where T : AndroidJavaObject
		{
			Call (methodName, args);
			// Returns a new object of the same class name rather than anything the Java method
			// would give back.
			return (T)new AndroidJavaObject (className);
		}
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
	}

	public class Image : Behaviour
	{
		public Sprite sprite;
		public float fillAmount = 1;
	}
}

namespace UnityScript.Lang { }

public static class Host
{
	public const float step = 0.02f;
	public static List<string> log = new List<string> ();
	internal static List<GameObject> objects = new List<GameObject> ();
	internal static List<UnityEngine.Object> destroyQueue = new List<UnityEngine.Object> ();
	internal static List<Tuple<MonoBehaviour, string, float>> invokes = new List<Tuple<MonoBehaviour, string, float>> ();
	internal static HashSet<KeyCode> keysDown = new HashSet<KeyCode> ();
	internal static List<string> sceneNames = new List<string> ();
	internal static string pendingLevel;
	static Dictionary<string, Action> scenes = new Dictionary<string, Action> ();

	public static void Register (string name, Action build)
	{
		if (!scenes.ContainsKey (name)) {
			sceneNames.Add (name);
		}
		scenes [name] = build;
	}

	// A fresh start of the game: no objects, no saved prefs, time running.
	public static void Reset ()
	{
		objects.ToList ().ForEach (Remove);
		destroyQueue.Clear ();
		invokes.Clear ();
		keysDown.Clear ();
		log.Clear ();
		pendingLevel = null;
		PlayerPrefs.DeleteAll ();
		Time.timeScale = 1;
		AudioListener.volume = 1;
		AudioListener.pause = false;
		Application.platform = RuntimePlatform.LinuxPlayer;
	}

	public static void Load (string name)
	{
		foreach (GameObject gameObject in objects.ToList ()) {
			Remove (gameObject);
		}
		Application.loadedLevelName = name;
		Application.loadedLevel = sceneNames.IndexOf (name);
		Action build;
		if (scenes.TryGetValue (name, out build)) {
			build ();
		}
		Awaken ();
	}

	// Finds inactive objects too, as the inspector would.
	public static GameObject Find (string name)
	{
		return objects.FirstOrDefault (o => o.name == name);
	}

	public static void Press (KeyCode key)
	{
		keysDown.Add (key);
	}

	public static void Run (float seconds)
	{
		for (float t = step / 2; t < seconds; t += step) {
			Frame ();
		}
	}

	public static void Frame ()
	{
		Time.deltaTime = step * Time.timeScale;
		Time.time += Time.deltaTime;
		Awaken ();
		foreach (MonoBehaviour behaviour in Behaviours (b => b.awoken && !b.started && b.enabled)) {
			behaviour.started = true;
			behaviour.Call ("Start");
		}
		foreach (string message in new[] { "Update", "LateUpdate" }) {
			foreach (MonoBehaviour behaviour in Behaviours (b => b.started)) {
				if (behaviour.enabled && behaviour.gameObject.activeInHierarchy) {
					behaviour.Call (message);
				}
			}
		}
		foreach (var invoke in invokes.Where (i => i.Item3 <= Time.time).ToList ()) {
			invokes.Remove (invoke);
			if (!invoke.Item1.destroyed) {
				invoke.Item1.Call (invoke.Item2);
			}
		}
		keysDown.Clear ();
		foreach (UnityEngine.Object obj in destroyQueue.ToList ()) {
			if (obj is GameObject) {
				Remove ((GameObject)obj);
			} else {
				((Component)obj).gameObject.components.Remove ((Component)obj);
				obj.destroyed = true;
			}
		}
		destroyQueue.Clear ();
		if (pendingLevel != null) {
			string name = pendingLevel;
			pendingLevel = null;
			Load (name);
		}
	}

	static void Awaken ()
	{
		foreach (MonoBehaviour behaviour in Behaviours (b => !b.awoken)) {
			behaviour.awoken = true;
			behaviour.Call ("Awake");
		}
	}

	static List<MonoBehaviour> Behaviours (Func<MonoBehaviour, bool> which)
	{
		return objects.Where (o => o.activeInHierarchy).SelectMany (o => o.components).OfType<MonoBehaviour> ().Where (which).ToList ();
	}

	static void Remove (GameObject gameObject)
	{
		gameObject.destroyed = true;
		objects.Remove (gameObject);
		foreach (Component component in gameObject.components) {
			component.destroyed = true;
		}
		foreach (Transform child in gameObject.transform.children.ToList ()) {
			Remove (child.gameObject);
		}
		if (gameObject.transform.parent != null) {
			gameObject.transform.parent.children.Remove (gameObject.transform);
		}
	}
}
