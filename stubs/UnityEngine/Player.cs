// Stand-in for the Unity player's frame loop and its services (UnityEngine.Time, Screen, Input,
// KeyCode, Application, RuntimePlatform, SystemLanguage, NetworkReachability, PlayerPrefs, Resources,
// WaitForSeconds, Debug). Player is the host's part: the example registers its scenes here and runs
// frames of a fixed 0.02 s.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
	public static class Player
	{
		public const float FrameTime = 0.02f;
		public static TextWriter output = Console.Out;
		public static List<GameObject> objects = new List<GameObject>();
		internal static List<Object> destroyQueue = new List<Object>();
		internal static List<Invocation> invokes = new List<Invocation>();
		static List<Routine> routines = new List<Routine>();
		static Dictionary<int, Action> levels = new Dictionary<int, Action>();
		static int pendingLevel = -1;
		public static bool quit;
		internal static bool building;

		internal class Invocation
		{
			public MonoBehaviour owner;
			public string method;
			public double due;
			public float repeat;
			public Invocation(MonoBehaviour owner, string method, double due, float repeat) { this.owner = owner; this.method = method; this.due = due; this.repeat = repeat; }
		}

		class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public double due;
			public int frame;
		}

		public static void RegisterLevel(int index, Action build) { levels[index] = build; }

		// Leaves the scene's list: the object is kept only as a prefab to Instantiate.
		public static void MakePrefab(GameObject prefab)
		{
			objects.Remove(prefab);
			foreach (Transform child in prefab.transform.children)
				MakePrefab(child.gameObject);
		}

		internal static void RequestLevel(int index) { pendingLevel = index; }

		public static void LoadLevelNow(int index)
		{
			foreach (GameObject o in objects.ToArray())
				Destroyed(o);
			objects.Clear();
			invokes.Clear();
			routines.Clear();
			destroyQueue.Clear();
			Physics.touching.Clear();
			pendingLevel = -1;
			Application.loadedLevel = index;
			Print("level " + index);
			building = true;
			try {
				levels[index]();
			} finally {
				building = false;
			}
			foreach (GameObject o in objects.ToArray())
				if (o.transform.parent == null)
					o.Awaken();
		}

		public static void Print(object message) { output.WriteLine(message); }

		// One frame: Starts, Update, Invokes and coroutines, animations, physics, OnGUI, destroys,
		// OnBecameInvisible, a pending level.
		public static void Frame()
		{
			Time.now += Time.deltaTime;
			Time.frameCount++;
			foreach (MonoBehaviour b in Live())
				if (!b.started) {
					b.started = true;
					Send(b, "Start");
				}
			foreach (MonoBehaviour b in Live())
				if (b.started)
					Send(b, "Update");
			foreach (Invocation i in invokes.ToArray())
				if (i.due <= Time.now + 1E-6) {
					if (!i.owner || i.repeat < 0)
						invokes.Remove(i);
					if (i.owner) {
						i.due += i.repeat;
						Send(i.owner, i.method);
					}
				}
			foreach (Routine r in routines.ToArray())
				if (r.due >= 0 ? r.due <= Time.now + 1E-6 : r.frame <= Time.frameCount)
					Step(r);
			foreach (Animation a in Components<Animation>())
				if (a.enabled)
					a.Advance(Time.deltaTime);
			// Unity runs FixedUpdate and physics before Update, as many times as fixed steps fit
			// the frame. Here they run once, after Update, the invokes and the coroutines.
			foreach (MonoBehaviour b in Live())
				if (b.started)
					Send(b, "FixedUpdate");
			Physics.Step(Time.deltaTime);
			GUI.BeginFrame();
			foreach (MonoBehaviour b in Live())
				if (b.started)
					Send(b, "OnGUI");
			foreach (Object o in destroyQueue.ToArray())
				Destroyed(o);
			destroyQueue.Clear();
			Camera.CheckVisibility();
			if (pendingLevel >= 0)
				LoadLevelNow(pendingLevel);
		}

		static void Destroyed(Object o)
		{
			// No OnDestroy or OnDisable is sent to the destroyed components, as Unity would send.
			if (o is GameObject) {
				GameObject g = (GameObject) o;
				foreach (Transform child in g.transform.children.ToArray())
					Destroyed(child.gameObject);
				foreach (Component c in g.components)
					c.destroyed = true;
				objects.Remove(g);
				if (g.transform.parent != null)
					g.transform.parent.children.Remove(g.transform);
			} else if (o is Component)
				((Component) o).gameObject.components.Remove((Component) o);
			o.destroyed = true;
		}

		internal static IEnumerable<T> Components<T>() where T : Component
		{
			List<T> found = new List<T>();
			foreach (GameObject o in objects.ToArray())
				if (o.active)
					foreach (Component c in o.components)
						if (c is T)
							found.Add((T) c);
			return found;
		}

		static IEnumerable<MonoBehaviour> Live()
		{
			foreach (MonoBehaviour b in Components<MonoBehaviour>())
				if (b && b.enabled)
					yield return b;
		}

		static Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

		static MethodInfo Find(Type type, string name, int arguments)
		{
			string key = type.FullName + "." + name + "/" + arguments;
			MethodInfo found;
			if (!methods.TryGetValue(key, out found)) {
				for (Type t = type; found == null && t != typeof(MonoBehaviour); t = t.BaseType)
					foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (m.Name == name && m.GetParameters().Length == arguments) {
							found = m;
							break;
						}
				methods[key] = found;
			}
			return found;
		}

		// Calls the message by name, private ones too; one that returns IEnumerator runs as a coroutine.
		public static void Send(MonoBehaviour target, string message, params object[] arguments)
		{
			MethodInfo m = Find(target.GetType(), message, arguments.Length);
			if (m == null)
				return;
			object result;
			try {
				result = m.Invoke(target, arguments);
			} catch (TargetInvocationException e) {
				System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
				throw;
			}
			if (result is IEnumerator)
				StartCoroutine(target, (IEnumerator) result);
		}

		internal static object StartCoroutine(MonoBehaviour owner, IEnumerator body)
		{
			Routine r = new Routine();
			r.owner = owner;
			r.body = body;
			routines.Add(r);
			Step(r);
			return r;
		}

		static void Step(Routine r)
		{
			if (!r.owner || !r.owner.gameObject.active || !r.body.MoveNext()) {
				routines.Remove(r);
				return;
			}
			WaitForSeconds wait = r.body.Current as WaitForSeconds;
			r.due = wait != null ? Time.now + wait.seconds : -1;
			r.frame = Time.frameCount + 1;
		}
	}

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public static class Debug
	{
		public static void Log(object message) { Player.Print(message); }
	}

	public static class Time
	{
		internal static double now;
		public static int frameCount;
		public static float timeScale = 1;
		public static float time { get { return (float) now; } }
		/// <summary>
		/// A fixed 0.02 s frame scaled by timeScale, where Unity measures the real time since the
		/// last frame.
		/// </summary>
		public static float deltaTime { get { return Player.FrameTime * timeScale; } }
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed values that the host may set, where Unity reports the size of the real window.
		/// </summary>
		public static int width = 800;
		public static int height = 480;
	}

	public enum KeyCode { Escape }

	// The host sets the state of each frame; positions are in pixels from the bottom-left.
	public static class Input
	{
		public static Vector3 mousePosition;
		public static bool mouseDown, mouseHeld, mouseUp;
		public static HashSet<KeyCode> keys = new HashSet<KeyCode>(), keysDown = new HashSet<KeyCode>();

		/// <summary>
		/// Only the left button (0) is known here; buttons 1 and 2 always read as up, unlike Unity.
		/// </summary>
		public static bool GetMouseButtonDown(int button) { return button == 0 && mouseDown; }
		public static bool GetMouseButton(int button) { return button == 0 && mouseHeld; }
		/// <summary>
		/// Any button name other than Fire1 gives false here, where Unity throws an
		/// ArgumentException for a button that is not set up.
		/// </summary>
		public static bool GetButtonDown(string buttonName) { return buttonName == "Fire1" && mouseDown; }
		public static bool GetButtonUp(string buttonName) { return buttonName == "Fire1" && mouseUp; }
		public static bool GetKey(KeyCode key) { return keys.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }
	}

	public enum RuntimePlatform { LinuxPlayer, IPhonePlayer }

	public enum SystemLanguage { English, Spanish }

	public enum NetworkReachability { NotReachable, ReachableViaLocalAreaNetwork }

	public static class Application
	{
		public static int loadedLevel;
		// This machine has no internet; a test may set it.
		public static NetworkReachability internetReachability = NetworkReachability.NotReachable;
		/// <summary>
		/// Always LinuxPlayer, whatever the machine.
		/// </summary>
		public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }

		public static SystemLanguage systemLanguage {
			// Only Spanish or English, chosen from the current culture's two-letter code, where
			// Unity reports many more languages.
			get { return CultureInfo.CurrentCulture.TwoLetterISOLanguageName == "es" ? SystemLanguage.Spanish : SystemLanguage.English; }
		}

		// At the frame's end.
		public static void LoadLevel(int index) { Player.RequestLevel(index); }

		/// <summary>
		/// Only prints the address; no browser opens.
		/// </summary>
		public static void OpenURL(string url) { Player.Print("open " + url); }

		public static void Quit()
		{
			Player.Print("quit");
			Player.quit = true;
		}
	}

	// Kept in memory for the run.
	public static class PlayerPrefs
	{
		public static Dictionary<string, object> values = new Dictionary<string, object>();

		public static bool HasKey(string key) { return values.ContainsKey(key); }
		public static int GetInt(string key) { object v; return values.TryGetValue(key, out v) && v is int ? (int) v : 0; }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static string GetString(string key) { object v; return values.TryGetValue(key, out v) && v is string ? (string) v : ""; }
		public static void DeleteKey(string key) { values.Remove(key); }
	}

	public static class Resources
	{
		// A blank texture named as asked, where Resources/name.png ships beside the program.
		public static Object Load(string path)
		{
			return File.Exists(Path.Combine(AppContext.BaseDirectory, "Resources", path + ".png")) ? new Texture(path) : null;
		}
	}
}
