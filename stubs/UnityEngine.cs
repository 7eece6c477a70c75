// Stand-in for the Unity 4 engine (UnityEngine): only the members that the game and its start call.
// It runs the scripts as Unity's player would: scenes, frames, touches, GUI, PlayerPrefs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;

namespace UnityEngine {

	/// <summary>
	/// The player loop: scenes registered by index and name, frames of 0.1 s, the touches of the
	/// current frame, and what the last frame printed and drew.
	/// </summary>
	public static class Engine {
		public static readonly List<GameObject> objects = new List<GameObject>();
		public static readonly List<string> printed = new List<string>();
		public static readonly List<string> drawn = new List<string>();
		public static readonly List<Touch> touches = new List<Touch>();
		public static KeyCode? key;

		static readonly Dictionary<int, KeyValuePair<string, Action>> scenes = new Dictionary<int, KeyValuePair<string, Action>>();
		static readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();
		static readonly List<Invoked> invokes = new List<Invoked>();
		static readonly List<Invoked> coroutines = new List<Invoked>();
		internal static int levelToLoad = -1;
		internal static int loadedLevel;
		internal static double time, timeSinceLevelLoad;
		internal static int frameCount;
		internal static float timeScale = 1;
		internal static readonly List<Vector2> taps = new List<Vector2>();

		class Invoked {
			public MonoBehaviour target;
			public string method;
			public IEnumerator routine;
			public double due;
		}

		public static void AddScene(int index, string name, Action build)
		{
			scenes[index] = new KeyValuePair<string, Action>(name, build);
		}

		internal static int SceneIndex(string name)
		{
			foreach (KeyValuePair<int, KeyValuePair<string, Action>> scene in scenes) {
				if (scene.Value.Key == name) {
					return scene.Key;
				}
			}
			// A name missing from the build throws here, while Unity's LoadLevel logs an error and
			// loads nothing.
			throw new ArgumentException("Level '" + name + "' is not in the build");
		}

		/// <summary>
		/// Starts the player: reads the saved PlayerPrefs and loads scene 0.
		/// </summary>
		public static void Boot()
		{
			printed.Clear();
			time = 0;
			timeScale = 1;
			PlayerPrefs.Load();
			Load(0);
		}

		static void Load(int index)
		{
			objects.Clear();
			started.Clear();
			invokes.Clear();
			coroutines.Clear();
			loadedLevel = index;
			timeSinceLevelLoad = 0;
			scenes[index].Value();
			foreach (GameObject go in objects.ToArray()) {
				if (go.activeSelf) {
					Enable(go);
				}
			}
		}

		/// <summary>
		/// Runs one frame; returns true when a level was loaded at its end.
		/// </summary>
		public static bool Frame()
		{
			foreach (MonoBehaviour b in Behaviours()) {
				if (b.gameObject.activeSelf && started.Add(b)) {
					Call(b, "Start", null);
				}
			}
			// Each frame is a fixed 0.1 s step with at most one FixedUpdate, skipped at time scale
			// zero. Unity runs FixedUpdate zero or more times a frame at its own fixed rate.
			if (timeScale > 0) {
				Each("FixedUpdate");
			}
			Each("Update");
			foreach (Invoked i in invokes.ToArray()) {
				if (time >= i.due && invokes.Remove(i) && i.target.gameObject.activeSelf) {
					Call(i.target, i.method, null);
				}
			}
			foreach (Invoked c in coroutines.ToArray()) {
				if (time >= c.due) {
					Step(c);
				}
			}
			drawn.Clear();
			taps.Clear();
			foreach (Touch t in touches) {
				if (t.phase == TouchPhase.Ended) {
					taps.Add(new Vector2(t.position.x, Screen.height - t.position.y));
				}
			}
			Each("OnGUI");
			frameCount++;
			time += 0.1 * timeScale;
			timeSinceLevelLoad += 0.1 * timeScale;
			if (levelToLoad < 0) {
				return false;
			}
			int level = levelToLoad;
			levelToLoad = -1;
			Load(level);
			return true;
		}

		static List<MonoBehaviour> Behaviours()
		{
			List<MonoBehaviour> all = new List<MonoBehaviour>();
			foreach (GameObject go in objects.ToArray()) {
				if (go.activeSelf) {
					foreach (Component c in go.components) {
						if (c is MonoBehaviour) {
							all.Add((MonoBehaviour)c);
						}
					}
				}
			}
			return all;
		}

		static void Each(string method)
		{
			foreach (MonoBehaviour b in Behaviours()) {
				if (b.gameObject.activeSelf) {
					Call(b, method, null);
				}
			}
		}

		/// <summary>
		/// Calls a script's method by name, whatever its visibility, as Unity does; false when it has none.
		/// </summary>
		internal static bool Call(Component target, string method, object value)
		{
			MethodInfo m = target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null) {
				return false;
			}
			m.Invoke(target, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 1 ? new object[] { value } : null, null);
			return true;
		}

		internal static void Invoke(MonoBehaviour target, string method, float seconds)
		{
			invokes.Add(new Invoked { target = target, method = method, due = time + seconds });
		}

		internal static void StartCoroutine(MonoBehaviour target, IEnumerator routine)
		{
			Invoked c = new Invoked { target = target, routine = routine };
			coroutines.Add(c);
			Step(c);
		}

		static void Step(Invoked c)
		{
			if (!c.routine.MoveNext()) {
				coroutines.Remove(c);
				return;
			}
			WaitForSeconds wait = c.routine.Current as WaitForSeconds;
			c.due = time + (wait != null ? wait.seconds : 0);
		}

		internal static void Print(string line)
		{
			printed.Add(line);
			Console.WriteLine(line);
		}

		// Unity stops an object's coroutines when it is deactivated
		internal static void StopCoroutines(GameObject go)
		{
			coroutines.RemoveAll(c => c.target.gameObject == go);
		}

		internal static void Enable(GameObject go)
		{
			foreach (Component c in go.components.ToArray()) {
				if (c is MonoBehaviour) {
					Call(c, "OnEnable", null);
				}
			}
		}
	}

	public class Object {
		public string name { get; set; }

		/// <summary>
		/// This is true for any non-null reference. Unity's operator also gives false for a
		/// destroyed object.
		/// </summary>
		public static implicit operator bool(Object o)
		{
			return (object)o != null;
		}

		/// <summary>
		/// Copies the GameObject with copies of its components' fields into the scene.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			// Only a GameObject is accepted, its children are not cloned, and component fields are
			// copied shallowly. Unity's Instantiate takes any Object, clones the whole hierarchy
			// and remaps references inside it.
			GameObject source = (GameObject)original;
			GameObject clone = new GameObject(source.name + "(Clone)");
			foreach (Component c in source.components) {
				if (!(c is Transform)) {
					Component copy = (Component)c.MemberwiseClone();
					copy.gameObject = clone;
					clone.components.Add(copy);
				}
			}
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			Engine.Enable(clone);
			return clone;
		}
	}

	public enum SendMessageOptions { DontRequireReceiver = 1 }

	public sealed class GameObject : Object {
		internal readonly List<Component> components = new List<Component>();
		bool active = true;

		public GameObject(string name)
		{
			this.name = name;
			AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public Transform transform {
			get { return GetComponent<Transform>(); }
		}

		public bool activeSelf {
			get { return active; }
		}

		/// <summary>
		/// Deactivating never calls OnDisable here, as Unity does, and activation ignores the
		/// parents' state.
		/// </summary>
		public void SetActive(bool value)
		{
			bool wasActive = active;
			active = value;
			if (value && !wasActive) {
				Engine.Enable(this);
			} else if (!value) {
				Engine.StopCoroutines(this);
			}
		}

		public T GetComponent<T>() where T : Component
		{
			foreach (Component c in components) {
				if (c is T) {
					return (T)c;
				}
			}
			return null;
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		/// <summary>
		/// A missing receiver is skipped silently. Unity's SendMessage with this signature requires
		/// a receiver and logs an error when none has the method.
		/// </summary>
		public void SendMessage(string methodName, object value)
		{
			if (!active) {
				return;
			}
			foreach (Component c in components.ToArray()) {
				if (c is MonoBehaviour) {
					Engine.Call(c, methodName, value);
				}
			}
		}

		/// <summary>
		/// The options are ignored, so this always behaves as DontRequireReceiver.
		/// </summary>
		public void BroadcastMessage(string methodName, object parameter, SendMessageOptions options)
		{
			SendMessage(methodName, parameter);
			foreach (Transform child in transform.children.ToArray()) {
				child.gameObject.BroadcastMessage(methodName, parameter, options);
			}
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }

		public Transform transform {
			get { return gameObject.transform; }
		}

		public AudioSource audio {
			get { return GetComponent<AudioSource>(); }
		}

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}
	}

	public class Transform : Component {
		internal readonly List<Transform> children = new List<Transform>();
		Transform parentTransform;

		public Vector3 position { get; set; }
		public Quaternion rotation { get; set; }

		public Transform parent {
			get { return parentTransform; }
			set {
				if (parentTransform != null) {
					parentTransform.children.Remove(this);
				}
				parentTransform = value;
				if (value != null) {
					value.children.Add(this);
				}
			}
		}
	}

	public class MonoBehaviour : Component {
		public void StartCoroutine(IEnumerator routine)
		{
			Engine.StartCoroutine(this, routine);
		}

		public void Invoke(string methodName, float time)
		{
			Engine.Invoke(this, methodName, time);
		}

		public static void print(object message)
		{
			Debug.Log(message);
		}
	}

	public class Camera : Component {
		/// <summary>
		/// This returns the first active object with a Camera. Unity returns the first enabled
		/// camera tagged MainCamera.
		/// </summary>
		public static Camera main {
			get {
				foreach (GameObject go in Engine.objects) {
					if (go.activeSelf && go.GetComponent<Camera>() != null) {
						return go.GetComponent<Camera>();
					}
				}
				return null;
			}
		}
	}

	public class WaitForSeconds {
		internal float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public struct Vector2 {
		public float x, y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		public static implicit operator Vector3(Vector2 v)
		{
			return new Vector3(v.x, v.y, 0);
		}
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static implicit operator Vector2(Vector3 v)
		{
			return new Vector2(v.x, v.y);
		}
	}

	public struct Quaternion {
	}

	public struct Rect {
		public float x { get; set; }
		public float y { get; set; }
		public float width { get; set; }
		public float height { get; set; }

		public Rect(float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		public Vector2 position {
			get { return new Vector2(x, y); }
			set { x = value.x; y = value.y; }
		}

		public Vector2 center {
			get { return new Vector2(x + width / 2, y + height / 2); }
		}

		public bool Contains(Vector2 point)
		{
			return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
		}

		public bool Overlaps(Rect other)
		{
			return other.x + other.width > x && other.x < x + width && other.y + other.height > y && other.y < y + height;
		}

		public override string ToString()
		{
			return string.Format(CultureInfo.InvariantCulture, "{0},{1},{2},{3}", x, y, width, height);
		}
	}

	public static class Mathf {
		public static int RoundToInt(float f)
		{
			return (int)Math.Round(f);
		}

		public static float Round(float f)
		{
			return (float)Math.Round(f);
		}

		public static float Floor(float f)
		{
			return (float)Math.Floor(f);
		}
	}

	public static class Random {
		static readonly System.Random random = new System.Random();

		public static int Range(int min, int max)
		{
			return random.Next(min, max);
		}
	}

	public static class Time {
		public static float timeScale {
			get { return Engine.timeScale; }
			set { Engine.timeScale = value; }
		}

		public static float time {
			get { return (float)Engine.time; }
		}

		public static float timeSinceLevelLoad {
			get { return (float)Engine.timeSinceLevelLoad; }
		}

		public static int frameCount {
			get { return Engine.frameCount; }
		}
	}

	public static class Screen {
		/// <summary>
		/// The screen is fixed at 1280×720 here, and every coordinate in the commands and tests
		/// assumes it. Unity reports the real resolution.
		/// </summary>
		public static int width {
			get { return 1280; }
		}

		public static int height {
			get { return 720; }
		}
	}

	public static class Debug {
		public static void Log(object message)
		{
			Engine.Print(message.ToString());
		}
	}

	public enum AndroidActivityIndicatorStyle { Large }

	public static class Handheld {
		static AndroidActivityIndicatorStyle style;

		public static void SetActivityIndicatorStyle(AndroidActivityIndicatorStyle value)
		{
			style = value;
		}

		public static void StartActivityIndicator()
		{
			Engine.Print("activity indicator " + style);
		}
	}

	public static class Application {
		public static int loadedLevel {
			get { return Engine.loadedLevel; }
		}

		public static void LoadLevel(int index)
		{
			Engine.levelToLoad = index;
		}

		public static void LoadLevel(string name)
		{
			Engine.levelToLoad = Engine.SceneIndex(name);
		}

		public static void OpenURL(string url)
		{
			Engine.Print("open " + url);
		}
	}

	/// <summary>
	/// Keeps ints in memory; Save writes them to the file that the setting PLAYERPREFS names
	/// (PlayerPrefs.txt in the working folder by default), and the next start reads it again.
	/// </summary>
	public static class PlayerPrefs {
		static readonly Dictionary<string, int> prefs = new Dictionary<string, int>();

		static string path {
			get { return Environment.GetEnvironmentVariable("PLAYERPREFS") ?? "PlayerPrefs.txt"; }
		}

		internal static void Load()
		{
			prefs.Clear();
			if (File.Exists(path)) {
				foreach (string line in File.ReadAllLines(path)) {
					string[] pair = line.Split('=');
					prefs[pair[0]] = int.Parse(pair[1], CultureInfo.InvariantCulture);
				}
			}
		}

		public static int GetInt(string key, int defaultValue)
		{
			int value;
			return prefs.TryGetValue(key, out value) ? value : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			prefs[key] = value;
		}

		public static void Save()
		{
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, int> pair in prefs) {
				lines.Add(pair.Key + "=" + pair.Value.ToString(CultureInfo.InvariantCulture));
			}
			File.WriteAllLines(path, lines);
		}
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch {
		public TouchPhase phase { get; set; }
		public Vector2 position { get; set; }
	}

	public enum KeyCode { Escape = 27 }

	public static class Input {
		public static int touchCount {
			get { return Engine.touches.Count; }
		}

		public static Touch GetTouch(int index)
		{
			return Engine.touches[index];
		}

		public static bool GetKeyDown(KeyCode key)
		{
			return Engine.key == key;
		}
	}

	public class Texture2D : Object {
	}

	public class AudioClip : Object {
	}

	public class AudioSource : Component {
		public void PlayOneShot(AudioClip clip)
		{
			Engine.Print("sound " + clip.name);
		}

		public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume)
		{
			Engine.Print("sound " + clip.name);
		}
	}

	public static class AudioListener {
		/// <summary>
		/// The volume starts at 0 here, where Unity's starts at 1.
		/// </summary>
		public static float volume { get; set; }
	}

	public class GUISkin : Object {
		public GUIStyle[] customStyles;
	}

	public class GUIStyleState {
		public Texture2D background;
	}

	public class GUIStyle {
		public GUIStyleState normal = new GUIStyleState();
		public GUIStyleState hover = new GUIStyleState();
		public GUIStyleState focused = new GUIStyleState();
		public GUIStyleState active = new GUIStyleState();
		public int fontSize;

		public GUIStyle()
		{
		}

		public GUIStyle(GUIStyle other)
		{
			normal.background = other.normal.background;
			hover.background = other.hover.background;
			focused.background = other.focused.background;
			active.background = other.active.background;
			fontSize = other.fontSize;
		}
	}

	/// <summary>
	/// Records what OnGUI draws; a button is tapped when a touch of the frame ended inside it.
	/// </summary>
	public static class GUI {
		/// <summary>
		/// Depth is stored but never orders the OnGUI calls, as Unity's does, so scripts draw in
		/// component order.
		/// </summary>
		public static int depth { get; set; }

		public static void DrawTexture(Rect position, Texture2D image)
		{
			Engine.drawn.Add("texture " + (image ? image.name : "none") + " " + position);
		}

		public static void Label(Rect position, string text, GUIStyle style)
		{
			Engine.drawn.Add("label " + text + " " + position);
		}

		public static bool Button(Rect position, string text, GUIStyle style)
		{
			Engine.drawn.Add("button " + (style.normal.background ? style.normal.background.name : text) + " " + position);
			foreach (Vector2 tap in Engine.taps) {
				if (position.Contains(tap)) {
					Engine.taps.Remove(tap);
					return true;
				}
			}
			return false;
		}
	}
}
