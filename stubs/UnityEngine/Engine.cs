// Stand-in for the Unity engine: the player loop (life cycle by reflection, invokes, coroutines, destroy,
// scene loads) and the static services Time, Input, Application, PlayerPrefs, Debug and Screen.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	static class Engine
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Object> destroyQueue = new List<Object>();
		internal static readonly List<Routine> routines = new List<Routine>();
		internal static bool building;
		internal static int frame;

		internal sealed class Routine
		{
			internal MonoBehaviour owner;
			internal string method;
			internal float time, repeat;
			internal IEnumerator routine;
			internal int afterFrame = -1;
			internal bool endOfFrame;
			internal Routine(MonoBehaviour owner, string method, float delay, float repeat) { this.owner = owner; this.method = method; time = Time.time + delay; this.repeat = repeat; }
			internal Routine(MonoBehaviour owner, IEnumerator routine) { this.owner = owner; this.routine = routine; }
		}

		static readonly Dictionary<string, MethodInfo[]> methods = new Dictionary<string, MethodInfo[]>();
		static MethodInfo[] Methods(Type type, string name)
		{
			string key = type.FullName + ":" + name;
			MethodInfo[] found;
			if (methods.TryGetValue(key, out found)) return found;
			List<MethodInfo> list = new List<MethodInfo>();
			for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				list.AddRange(t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).Where(m => m.Name == name && m.GetParameters().Length <= 1));
			return methods[key] = list.ToArray();
		}

		internal static bool Call(Component target, string name, object value) { object result; return Call(target, name, value, out result); }

		// Calls the method by name as Unity does: with the value where it takes one, without it where it takes none.
		internal static bool Call(Component target, string name, object value, out object result)
		{
			result = null;
			MethodInfo[] found = Methods(target.GetType(), name);
			MethodInfo m = found.FirstOrDefault(x => x.GetParameters().Length == 1 && (value == null ? !x.GetParameters()[0].ParameterType.IsValueType : x.GetParameters()[0].ParameterType.IsInstanceOfType(value)))
				?? found.FirstOrDefault(x => x.GetParameters().Length == 0);
			if (m == null) return false;
			try
			{
				result = m.Invoke(target, m.GetParameters().Length == 0 ? null : new object[] { value });
			}
			catch (TargetInvocationException e)
			{
				Debug.LogError(e.InnerException.GetType().Name + ": " + e.InnerException.Message + " (" + target.GetType().Name + "." + name + ")\n" + e.InnerException.StackTrace);
			}
			return true;
		}

		internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine)
		{
			Routine r = new Routine(owner, routine);
			if (Step(r)) routines.Add(r);
			return new Coroutine();
		}

		// Runs the coroutine up to its next yield; false once it has ended.
		static bool Step(Routine r)
		{
			bool more;
			try { more = r.routine.MoveNext(); }
			catch (Exception e) { Debug.LogError(e.GetType().Name + ": " + e.Message + " (" + r.owner.GetType().Name + " coroutine)\n" + e.StackTrace); return false; }
			if (!more) return false;
			object y = r.routine.Current;
			r.endOfFrame = y is WaitForEndOfFrame;
			// Any yielded value other than WaitForSeconds or WaitForEndOfFrame, a yielded
			// Coroutine included, lets the routine go on in the next frame here, whereas Unity
			// waits for a yielded Coroutine to finish.
			r.time = y is WaitForSeconds ? Time.time + ((WaitForSeconds)y).seconds : 0;
			r.afterFrame = frame;
			return true;
		}

		static void Behaviours(GameObject go, Action<MonoBehaviour> action)
		{
			foreach (Component c in go.components.ToArray())
				if (c is MonoBehaviour && !c.destroyed) action((MonoBehaviour)c);
		}

		// Awake and OnEnable for an object that has become active, and its active children.
		internal static void Activate(GameObject go)
		{
			if (building || go.destroyed) return;
			Behaviours(go, Enable);
			foreach (Transform child in go.transform)
				if (child.gameObject.activeSelf) Activate(child.gameObject);
		}

		internal static void Enable(MonoBehaviour b)
		{
			if (!b.gameObject.activeInHierarchy) return;
			if (!b.awoken) { b.awoken = true; Call(b, "Awake", null); }
			if (b.enabled && b.gameObject.activeInHierarchy && !b.destroyed) Call(b, "OnEnable", null);
		}

		internal static void Deactivate(GameObject go)
		{
			Behaviours(go, b => { if (b.awoken && b.enabled) Call(b, "OnDisable", null); });
			routines.RemoveAll(r => r.routine != null && r.owner.gameObject == (object)go);
			foreach (Transform child in go.transform)
				if (child.gameObject.activeSelf) Deactivate(child.gameObject);
		}

		static void DestroyNow(Object o)
		{
			if (o.destroyed) return;
			GameObject go = o as GameObject;
			if (go != null)
			{
				foreach (Transform child in go.transform) DestroyNow(child.gameObject);
				bool active = go.activeInHierarchy;
				Behaviours(go, b => { if (active && b.awoken && b.enabled) Call(b, "OnDisable", null); if (b.awoken) Call(b, "OnDestroy", null); });
				if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
				foreach (Component c in go.components) c.destroyed = true;
				go.destroyed = true;
				objects.Remove(go);
			}
			else if (o is Component)
			{
				Component c = (Component)o;
				MonoBehaviour b = c as MonoBehaviour;
				if (b != null && b.awoken && b.enabled && c.gameObject.activeInHierarchy) Call(b, "OnDisable", null);
				if (b != null && b.awoken) Call(b, "OnDestroy", null);
				c.destroyed = true;
				c.gameObject.components.Remove(c);
			}
			else o.destroyed = true;
			routines.RemoveAll(r => r.owner.destroyed);
		}

		internal static Object Clone(Object original)
		{
			GameObject go = original as GameObject;
			if (go == null) return ((GameObject)Clone(((Component)original).gameObject)).GetComponent(original.GetType());
			Dictionary<object, object> map = new Dictionary<object, object>();
			bool was = building;
			building = true;
			GameObject copy = CloneTree(go, map);
			// Every instance field declared below the engine's base classes is copied, private and
			// non-serialized ones too, while Unity's Instantiate copies only serialized fields; as
			// in Unity, a reference to an object inside the copied tree is switched to its copy.
			foreach (KeyValuePair<object, object> pair in map)
			{
				if (!(pair.Key is Component) || pair.Key is Transform) continue;
				for (Type t = pair.Key.GetType(); t != typeof(Component) && t != typeof(Behaviour) && t != typeof(MonoBehaviour); t = t.BaseType)
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						object v = f.GetValue(pair.Key), mapped;
						f.SetValue(pair.Value, v != null && map.TryGetValue(v, out mapped) ? mapped : v);
					}
			}
			building = was;
			copy.name = go.name + "(Clone)";
			if (copy.activeInHierarchy) Activate(copy);
			return copy;
		}

		static GameObject CloneTree(GameObject go, Dictionary<object, object> map)
		{
			GameObject copy = new GameObject(go.name);
			map[go] = copy;
			copy.tag = go.tag;
			copy.SetActive(go.activeSelf);
			copy.transform.localPosition = go.transform.localPosition;
			copy.transform.localRotation = go.transform.localRotation;
			copy.transform.localScale = go.transform.localScale;
			map[go.transform] = copy.transform;
			foreach (Component c in go.components)
			{
				if (c is Transform) continue;
				Component cc = copy.AddComponent(c.GetType());
				if (c is Behaviour) ((Behaviour)cc).enabled = ((Behaviour)c).enabled;
				map[c] = cc;
			}
			foreach (Transform child in go.transform)
			{
				GameObject cc = CloneTree(child.gameObject, map);
				Vector3 p = cc.transform.localPosition;
				cc.transform.parent = copy.transform;
				cc.transform.localPosition = p;
			}
			return copy;
		}

		// One frame: Start, Update, invokes and coroutines, LateUpdate, end of frame, destroys, scene load.
		// Objects are visited newest first.
		internal static void RunFrame(float seconds)
		{
			frame++;
			Time.deltaTime = seconds * Time.timeScale;
			Time.time += Time.deltaTime;
			Input.BeginFrame();
			GameObject[] snapshot = objects.ToArray();
			Array.Reverse(snapshot);
			foreach (GameObject go in snapshot)
				if (go.activeInHierarchy) Behaviours(go, b => { if (b.enabled && b.awoken && !b.started && go.activeInHierarchy) { b.started = true; object r; Call(b, "Start", null, out r); if (r is IEnumerator) Start(b, (IEnumerator)r); } });
			Each(snapshot, "Update");
			foreach (Routine r in routines.ToArray())
			{
				if (!routines.Contains(r) || r.owner.destroyed) continue;
				if (r.routine == null)
				{
					if (Time.time < r.time) continue;
					if (r.repeat >= 0) r.time += Math.Max(r.repeat, 0.001f); else routines.Remove(r);
					Call(r.owner, r.method, null);
				}
				else if (!r.endOfFrame && r.afterFrame < frame && Time.time >= r.time)
				{
					if (!Step(r)) routines.Remove(r);
				}
			}
			Each(snapshot, "LateUpdate");
			foreach (Routine r in routines.ToArray())
				if (r.endOfFrame && routines.Contains(r) && !Step(r)) routines.Remove(r);
			foreach (Object o in destroyQueue.ToArray()) DestroyNow(o);
			destroyQueue.Clear();
			if (Application.pending >= 0) Load();
			Input.EndFrame();
		}

		static void Each(GameObject[] snapshot, string name)
		{
			foreach (GameObject go in snapshot)
				if (go.activeInHierarchy) Behaviours(go, b => { if (b.enabled && b.started && go.activeInHierarchy) Call(b, name, null); });
		}

		static void Load()
		{
			int index = Application.pending;
			Application.pending = -1;
			foreach (GameObject go in objects.ToArray())
				if (go.transform.parent == null && !go.keep) DestroyNow(go);
			Application.loadedLevel = index;
			Application.loadedLevelName = Application.scenes[index].Key;
			building = true;
			Application.scenes[index].Value();
			building = false;
			foreach (GameObject go in objects.ToArray())
				if (go.activeInHierarchy) Activate(go);
			foreach (GameObject go in objects.ToArray())
				if (go.activeInHierarchy) Behaviours(go, b => Call(b, "OnLevelWasLoaded", index));
		}

		internal static void Reset()
		{
			foreach (GameObject go in objects.ToArray())
				if (go.transform.parent == null) DestroyNow(go);
			destroyQueue.Clear();
			routines.Clear();
			Time.time = 0;
			Time.timeScale = 1;
			Application.isPlaying = true;
			Application.pending = -1;
			PlayerPrefs.Load();
			Input.Clear();
		}
	}

	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		public static float timeScale = 1f;
	}

	/// <summary>
	/// Only these keys exist here, and their numeric values differ from Unity's KeyCode, where
	/// letters and Escape carry their character codes.
	/// </summary>
	public enum KeyCode
	{
		None, A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
		Escape, UpArrow, DownArrow, LeftArrow, RightArrow
	}

	public static class Input
	{
		static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>(), taps = new HashSet<KeyCode>(),
			pendingTaps = new HashSet<KeyCode>(), pendingHolds = new HashSet<KeyCode>(), pendingReleases = new HashSet<KeyCode>();

		public static bool GetKey(KeyCode key) { return held.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }

		// Arrow keys and WASD, without smoothing.
		public static float GetAxis(string axisName)
		{
			if (axisName == "Horizontal") return (GetKey(KeyCode.RightArrow) || GetKey(KeyCode.D) ? 1f : 0f) - (GetKey(KeyCode.LeftArrow) || GetKey(KeyCode.A) ? 1f : 0f);
			if (axisName == "Vertical") return (GetKey(KeyCode.UpArrow) || GetKey(KeyCode.W) ? 1f : 0f) - (GetKey(KeyCode.DownArrow) || GetKey(KeyCode.S) ? 1f : 0f);
			// Any other axis name gives 0 here, where Unity throws an ArgumentException for an
			// axis that is not set up.
			return 0f;
		}

		/// <summary>For the host: the key goes down on the next frame and up after it.</summary>
		public static void PressKey(KeyCode key) { pendingTaps.Add(key); }
		/// <summary>For the host: the key goes down on the next frame and stays down until released.</summary>
		public static void HoldKey(KeyCode key) { pendingHolds.Add(key); }
		/// <summary>For the host: a held key goes up on the next frame.</summary>
		public static void ReleaseKey(KeyCode key) { pendingReleases.Add(key); }

		internal static void BeginFrame()
		{
			down.Clear();
			foreach (KeyCode k in pendingReleases) held.Remove(k);
			foreach (KeyCode k in pendingTaps.Concat(pendingHolds))
				if (held.Add(k)) down.Add(k);
			taps.UnionWith(pendingTaps.Where(k => !pendingHolds.Contains(k)));
			pendingTaps.Clear(); pendingHolds.Clear(); pendingReleases.Clear();
		}
		internal static void EndFrame() { held.ExceptWith(taps); taps.Clear(); }
		internal static void Clear() { held.Clear(); down.Clear(); taps.Clear(); pendingTaps.Clear(); pendingHolds.Clear(); pendingReleases.Clear(); }
	}

	public static class Application
	{
		internal static KeyValuePair<string, Action>[] scenes = new KeyValuePair<string, Action>[0];
		internal static int pending = -1;
		public static int loadedLevel { get; internal set; }
		public static string loadedLevelName { get; internal set; }
		/// <summary>
		/// Nothing in this stub reads it, since the host chooses each frame's length in RunFrame;
		/// Unity uses it to pace frames.
		/// </summary>
		public static int targetFrameRate = -1;
		public static bool isPlaying { get; internal set; }

		public static void LoadLevel(int index) { pending = index; }
		/// <summary>
		/// Nothing closes here: the stub only logs and clears isPlaying, whereas Unity's Quit ends
		/// the running player.
		/// </summary>
		public static void Quit() { Debug.Log("Application.Quit"); isPlaying = false; }

		/// <summary>For the host: starts the engine afresh with the build list, a (name, builder) pair per scene.</summary>
		public static void SetBuildList(params KeyValuePair<string, Action>[] buildList)
		{
			Engine.Reset();
			scenes = buildList;
		}

		/// <summary>For the host: runs one frame of the given length in seconds.</summary>
		public static void RunFrame(float seconds) { Engine.RunFrame(seconds); }
	}

	// Kept in a file, named by the environment variable PLAYERPREFS_FILE or else in the user's data folder.
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, int> values = new Dictionary<string, int>();
		static string path;

		internal static void Load()
		{
			path = Environment.GetEnvironmentVariable("PLAYERPREFS_FILE");
			if (string.IsNullOrEmpty(path)) path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), "playerprefs.txt");
			values.Clear();
			if (!File.Exists(path)) return;
			foreach (string line in File.ReadAllLines(path))
			{
				int eq = line.LastIndexOf('=');
				int v;
				if (eq > 0 && int.TryParse(line.Substring(eq + 1), out v)) values[line.Substring(0, eq)] = v;
			}
		}

		public static int GetInt(string key, int defaultValue = 0)
		{
			if (path == null) Load();
			int v;
			return values.TryGetValue(key, out v) ? v : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			if (path == null) Load();
			values[key] = value;
			// Each SetInt rewrites the whole file at once, while Unity keeps changes in memory
			// until PlayerPrefs.Save or a normal quit.
			File.WriteAllLines(path, values.Select(p => p.Key + "=" + p.Value));
		}
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogError(object message) { Console.WriteLine("Error: " + message); }
	}

	public static class Screen
	{
		/// <summary>
		/// A fixed 800 by 480 here, where Unity reports the real size of the screen or window.
		/// </summary>
		public static int width { get { return 800; } }
		public static int height { get { return 480; } }
	}
}
