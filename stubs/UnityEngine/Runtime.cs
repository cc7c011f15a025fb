// Stand-in for the Unity engine: the player loop that the host and tests drive (stand-in-only API).
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public enum LogType { Error, Assert, Warning, Log, Exception }

	public static class Runtime
	{
		internal class Invocation { public MonoBehaviour owner; public string name; public double at; public float rate; public int frame; }

		internal static readonly List<GameObject> gameObjects = new List<GameObject>();
		internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		internal static readonly List<Coroutine> routines = new List<Coroutine>();
		internal static readonly List<Invocation> invokes = new List<Invocation>();
		internal static readonly List<KeyValuePair<Object, double>> destroyQueue = new List<KeyValuePair<Object, double>>();
		internal static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>(StringComparer.OrdinalIgnoreCase);
		internal static double time;
		internal static int frame;
		internal static float timeScale = 1f;
		internal static string loadedLevelName = "";
		internal static int loadedLevel;
		static bool inEndOfFrame, stepping, quit;
		static string pendingLevel;
		static AsyncOperation pendingOp;
		static string dataPath, persistentPath;

		public static float FrameTime = 0.02f;
		public static Action<string> LevelLoader;
		public static Action<LogType, string> LogHandler = (type, message) =>
			Console.WriteLine(type == LogType.Log ? message : type + ": " + message);
		public static List<string> Levels { get; } = new List<string>();
		// The display the window sits on (Screen.currentResolution).
		public static Resolution Display = new Resolution { width = 1920, height = 1080 };
		// Script execution order by class name, as in the project settings: lower runs first, others at 0.
		// It orders Awake/OnEnable among objects that enter the scene together, and Start/Update each frame.
		public static Dictionary<string, int> ExecutionOrder { get; } = new Dictionary<string, int>();
		public static bool QuitRequested { get { return quit; } }

		public static string DataPath
		{
			get
			{
				if (dataPath != null) return dataPath;
				for (DirectoryInfo d = new DirectoryInfo(AppContext.BaseDirectory); d != null; d = d.Parent)
					if (File.Exists(Path.Combine(d.FullName, "src", "Game.csproj"))) return dataPath = Path.Combine(d.FullName, "Assets");
				return dataPath = Path.Combine(AppContext.BaseDirectory, "Assets");
			}
			set { dataPath = value; }
		}
		public static string PersistentDataPath
		{
			// Defaults to a fixed folder under the system temp directory rather than Unity's
			// per-user application data folder.
			get { return persistentPath ?? (persistentPath = Path.Combine(Path.GetTempPath(), "UnityStandInData")); }
			set { persistentPath = value; PlayerPrefs.prefs = null; }
		}

		// Forgets the whole scene (without calling scripts), time, input, prefabs, levels and the quit flag.
		public static void Reset()
		{
			foreach (GameObject g in gameObjects) Forget(g);
			foreach (GameObject g in prefabs.Values) foreach (GameObject x in Tree(g)) Forget(x);
			gameObjects.Clear(); behaviours.Clear(); routines.Clear(); invokes.Clear(); destroyQueue.Clear(); prefabs.Clear();
			Physics.contacts.Clear(); Physics.hovered = null;
			time = 0; frame = 0; timeScale = 1f; quit = false;
			pendingLevel = null; pendingOp = null; loadedLevelName = ""; loadedLevel = 0;
			Levels.Clear(); LevelLoader = null; Display = new Resolution { width = 1920, height = 1080 };
			Input.Clear(); Screen.SetResolution(1024, 768, false); Resources.cache.Clear(); PlayerPrefs.prefs = null;
		}
		static void Forget(GameObject g)
		{
			g.destroyed = true; g.live = false;
			foreach (Component c in g.comps) c.destroyed = true;
		}

		public static void Run(int frames)
		{
			for (int i = 0; i < frames && !quit; i++) Step();
		}
		public static bool RunUntil(Func<bool> condition, int maxFrames)
		{
			for (int i = 0; i < maxFrames && !quit; i++)
			{
				if (condition()) return true;
				Step();
			}
			return condition();
		}

		public static void Step()
		{
			if (stepping) throw new InvalidOperationException("Runtime.Step called from inside a frame");
			stepping = true;
			try
			{
				frame++;
				time += Time.deltaTime;
				Input.NextFrame();
				// Focus is reported only once, as gained on the first frame, and is never lost;
				// Unity sends OnApplicationFocus again whenever the window gains or loses focus.
				if (frame == 1) Each("OnApplicationFocus", true, false);
				for (int pass = 0; pass < 10 && RunStarts(); pass++) { }
				// FixedUpdate runs exactly once per frame using that frame's Time.deltaTime, and
				// not at all when it is zero; Unity runs it zero or more times per frame at the
				// fixed timestep.
				if (Time.deltaTime > 0f)
				{
					Each("FixedUpdate", null, true);
					// Coroutines waiting on WaitForFixedUpdate resume here, before
					// Physics.Simulate; Unity resumes them after its physics step.
					Resume(2);
					Physics.Simulate(Time.deltaTime);
				}
				Physics.MouseOver();
				Each("Update", null, true);
				RunInvokes();
				Resume(0);
				Each("LateUpdate", null, true);
				Each("OnGUI", null, true);
				inEndOfFrame = true;
				Resume(1);
				inEndOfFrame = false;
				RunDestroys();
				if (pendingLevel != null) LoadPendingLevel();
			}
			finally { stepping = false; inEndOfFrame = false; }
		}

		// A prefab is an asset: it leaves the scene (its scripts stop) and is stored active, so build it
		// inactive if its scripts must not wake. Resources.Load returns it; callers Instantiate it.
		public static void RegisterPrefab(string resourcesPath, GameObject prefab)
		{
			Transform t = prefab.transform;
			if (t.parentT != null) { t.parentT.children.Remove(t); t.parentT = null; }
			foreach (GameObject g in Tree(prefab))
			{
				if (!g.live) continue;
				g.live = false;
				gameObjects.Remove(g);
				foreach (Component c in g.comps)
				{
					MonoBehaviour b = c as MonoBehaviour;
					if (b == null) continue;
					behaviours.Remove(b);
					StopRoutines(b, null);
					invokes.RemoveAll(i => i.owner == b);
				}
			}
			prefab.activeSelf = true;
			prefabs[resourcesPath.Trim('/')] = prefab;
		}

		// ---- scene membership, activation and destruction

		internal static List<GameObject> Tree(GameObject root)
		{
			List<GameObject> list = new List<GameObject> { root };
			for (int i = 0; i < list.Count; i++)
				foreach (Transform c in list[i].transform.children) list.Add(c.gameObject);
			return list;
		}

		internal static void AddToScene(GameObject root)
		{
			List<GameObject> tree = Tree(root);
			foreach (GameObject g in tree)
			{
				g.live = true;
				gameObjects.Add(g);
				foreach (Component c in g.comps) if (c is MonoBehaviour) Register((MonoBehaviour)c);
			}
			Wake(tree);
		}

		internal static void Attach(Component c)
		{
			MonoBehaviour b = c as MonoBehaviour;
			if (b == null || !c.go.live) return;
			Register(b);
			if (!c.go.activeInHierarchy) return;
			b.awoken = true;
			Call(b, "Awake");
			Sync(b);
		}

		static int Order(MonoBehaviour b)
		{
			int order;
			return ExecutionOrder.TryGetValue(b.GetType().Name, out order) ? order : 0;
		}

		// Keeps the scripts in execution order, in the order they came within one rank.
		static void Register(MonoBehaviour b)
		{
			int order = Order(b), i = behaviours.Count;
			while (i > 0 && Order(behaviours[i - 1]) > order) i--;
			behaviours.Insert(i, b);
		}

		// Awake and OnEnable for the scripts of objects that become active together, in execution order.
		static void Wake(List<GameObject> objects)
		{
			List<MonoBehaviour> scripts = new List<MonoBehaviour>();
			foreach (GameObject g in objects)
				foreach (Component c in g.comps) if (c is MonoBehaviour) scripts.Add((MonoBehaviour)c);
			foreach (MonoBehaviour b in scripts.OrderBy(Order).ToList())
			{
				if (b.destroyed || !b.go.activeInHierarchy) continue;
				if (!b.awoken) { b.awoken = true; Call(b, "Awake"); }
				Sync(b);
			}
		}

		// Calls OnEnable/OnDisable when a script's effective state (enabled on an active object) changes.
		internal static void Sync(MonoBehaviour b)
		{
			bool on = b.on && b.awoken && !b.destroyed && b.go.live && b.go.activeInHierarchy;
			if (on == b.enabledNow) return;
			b.enabledNow = on;
			Call(b, on ? "OnEnable" : "OnDisable");
		}

		internal static void ChangeActivity(GameObject root, Action change)
		{
			List<GameObject> tree = Tree(root);
			bool[] was = tree.ConvertAll(g => g.activeInHierarchy).ToArray();
			change();
			if (!root.live) return;
			List<GameObject> woken = new List<GameObject>();
			for (int i = 0; i < tree.Count; i++)
			{
				GameObject g = tree[i];
				if (g.activeInHierarchy == was[i]) continue;
				if (g.activeInHierarchy) { woken.Add(g); continue; }
				foreach (Component c in g.comps.ToArray())
				{
					MonoBehaviour b = c as MonoBehaviour;
					if (b == null) continue;
					Sync(b);
					StopRoutines(b, null);
				}
			}
			Wake(woken);
		}

		internal static void DestroyNow(Object o)
		{
			if (o == null) return;
			if (o is Transform) { Debug.LogError("Destroying the transform component is not allowed."); return; }
			Component comp = o as Component;
			if (comp != null)
			{
				if (comp is MonoBehaviour) Shutdown((MonoBehaviour)comp);
				comp.destroyed = true;
				comp.go.comps.Remove(comp);
				return;
			}
			GameObject root = o as GameObject;
			if (root == null) { o.destroyed = true; return; }
			List<GameObject> tree = Tree(root);
			foreach (GameObject g in tree)
				foreach (Component c in g.comps.ToArray())
					if (c is MonoBehaviour) Shutdown((MonoBehaviour)c);
			foreach (GameObject g in tree)
			{
				Forget(g);
				gameObjects.Remove(g);
			}
			Transform t = root.transform;
			if (t.parentT != null) { t.parentT.children.Remove(t); t.parentT = null; }
		}

		static void Shutdown(MonoBehaviour b)
		{
			if (b.destroyed) return;
			if (b.enabledNow) { b.enabledNow = false; Call(b, "OnDisable"); }
			StopRoutines(b, null);
			invokes.RemoveAll(i => i.owner == b);
			if (b.awoken) Call(b, "OnDestroy");
			b.destroyed = true;
			behaviours.Remove(b);
		}

		static void RunDestroys()
		{
			for (int pass = 0; pass < 10; pass++)
			{
				List<KeyValuePair<Object, double>> due = destroyQueue.FindAll(p => p.Value <= time + 1e-4);
				if (due.Count == 0) return;
				destroyQueue.RemoveAll(p => p.Value <= time + 1e-4);
				foreach (KeyValuePair<Object, double> p in due) DestroyNow(p.Key);
			}
		}

		// ---- levels and quitting

		internal static bool RequestLevel(string name, AsyncOperation op)
		{
			string level = Levels.Find(l => string.Equals(l, name, StringComparison.OrdinalIgnoreCase));
			if (level == null)
			{
				Debug.LogError("Level '" + name + "' (-1) couldn't be loaded because it has not been added to the build settings.");
				return false;
			}
			pendingLevel = level;
			pendingOp = op;
			return true;
		}

		static void LoadPendingLevel()
		{
			string name = pendingLevel;
			AsyncOperation op = pendingOp;
			pendingLevel = null; pendingOp = null;
			foreach (GameObject g in gameObjects.ToArray())
				if (!g.destroyed && g.transform.parentT == null && !g.keepOnLoad) DestroyNow(g);
			loadedLevelName = name;
			loadedLevel = Levels.IndexOf(name);
			if (LevelLoader != null)
			{
				try { LevelLoader(name); }
				catch (Exception e) { Debug.LogException(e); }
			}
			if (op != null) op.isDone = true;
			Each("OnLevelWasLoaded", loadedLevel, false);
		}

		internal static void Quit()
		{
			if (quit) return;
			Each("OnApplicationQuit", null, false);
			quit = true;
		}

		// ---- script calls by name

		static readonly Dictionary<Type, Dictionary<string, MethodInfo[]>> methods = new Dictionary<Type, Dictionary<string, MethodInfo[]>>();
		static readonly Dictionary<string, Type> types = new Dictionary<string, Type>();

		// The script method of that name taking the value (or nothing), private ones and base classes' included.
		internal static MethodInfo Method(Type type, string name, object value, bool hasValue)
		{
			Dictionary<string, MethodInfo[]> byName;
			if (!methods.TryGetValue(type, out byName)) methods[type] = byName = new Dictionary<string, MethodInfo[]>();
			MethodInfo[] found;
			if (!byName.TryGetValue(name, out found))
			{
				List<MethodInfo> l = new List<MethodInfo>();
				for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
					foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (m.Name == name && !m.IsGenericMethodDefinition && m.GetParameters().Length <= 1) l.Add(m);
				byName[name] = found = l.ToArray();
			}
			MethodInfo none = null;
			foreach (MethodInfo m in found)
			{
				ParameterInfo[] ps = m.GetParameters();
				if (ps.Length == 0) { if (none == null) none = m; continue; }
				Type p = ps[0].ParameterType;
				if (hasValue && (value == null ? !p.IsValueType : p.IsInstanceOfType(value))) return m;
			}
			return none;
		}

		internal static object Invoke(MonoBehaviour b, MethodInfo m, object value, bool hasValue)
		{
			try { return m.Invoke(b, m.GetParameters().Length == 0 ? null : new object[] { value }); }
			catch (Exception e)
			{
				Debug.LogException(e is TargetInvocationException && e.InnerException != null ? e.InnerException : e);
				return null;
			}
		}

		// Calls a script method by name if the script has it; an IEnumerator result runs as a coroutine.
		internal static bool Call(MonoBehaviour b, string name, object value = null, bool hasValue = false)
		{
			MethodInfo m = Method(b.GetType(), name, value, hasValue);
			if (m == null) return false;
			// Any message whose method returns an IEnumerator is started as a coroutine here,
			// including Awake and Update; Unity runs only Start and certain event messages that
			// way.
			IEnumerator e = Invoke(b, m, value, hasValue) as IEnumerator;
			if (e != null && !b.destroyed) StartRoutine(b, e, null);
			return true;
		}

		internal static bool Send(GameObject g, string name, object value, bool hasValue)
		{
			if (!g.live || !g.activeInHierarchy) return false;
			bool received = false;
			foreach (Component c in g.comps.ToArray())
				if (c is MonoBehaviour && !c.destroyed) received |= Call((MonoBehaviour)c, name, value, hasValue);
			return received;
		}

		static bool Alive(MonoBehaviour b) { return !b.destroyed && b.go.live && b.go.activeInHierarchy; }

		// Calls the method on every live script (only started, enabled ones for the per-frame messages).
		static void Each(string name, object value, bool running)
		{
			foreach (MonoBehaviour b in behaviours.ToArray())
				if (Alive(b) && (!running || (b.started && b.on))) Call(b, name, value, value != null);
		}

		static bool RunStarts()
		{
			bool any = false;
			foreach (MonoBehaviour b in behaviours.ToArray())
			{
				if (b.started || !b.awoken || !b.on || !Alive(b)) continue;
				b.started = any = true;
				Call(b, "Start");
			}
			return any;
		}

		static void RunInvokes()
		{
			foreach (Invocation i in invokes.ToArray())
			{
				if (!invokes.Contains(i) || i.frame >= frame || time < i.at - 1e-4) continue;
				if (i.rate > 0f) i.at += i.rate; else invokes.Remove(i);
				if (!Call(i.owner, i.name))
					Debug.LogError("Trying to Invoke method: " + i.owner.GetType().Name + "." + i.name + " couldn't be called.");
			}
		}

		internal static Type FindType(string name)
		{
			Type found;
			if (types.TryGetValue(name, out found)) return found;
			foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
			{
				Type[] all;
				try { all = a.GetTypes(); } catch (ReflectionTypeLoadException e) { all = e.Types; }
				foreach (Type t in all)
					if (t != null && t.Name == name && typeof(Component).IsAssignableFrom(t)) found = t;
			}
			return types[name] = found;
		}

		// ---- coroutines

		internal static Coroutine StartRoutine(MonoBehaviour b, IEnumerator routine, string name)
		{
			if (routine == null) return null;
			if (!b.go.live || !b.go.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the game object '" + b.name + "' is inactive!");
				return null;
			}
			Coroutine c = new Coroutine { owner = b, routine = routine, methodName = name };
			routines.Add(c);
			Advance(c);
			return c;
		}

		internal static void StopRoutines(MonoBehaviour b, string name)
		{
			foreach (Coroutine c in routines.ToArray())
				if (c.owner == b && (name == null || c.methodName == name)) Kill(c);
		}

		// A stopped coroutine leaves whoever waits for it waiting, as in Unity.
		static void Kill(Coroutine c)
		{
			c.done = true;
			routines.Remove(c);
		}

		// Runs the coroutine to its next yield and records what it waits for.
		static void Advance(Coroutine c)
		{
			if (c.done) return;
			if (!Alive(c.owner)) { Kill(c); return; }
			bool more;
			try { more = c.routine.MoveNext(); }
			catch (Exception e) { Debug.LogException(e); more = false; }
			if (c.done) return;
			if (!more)
			{
				Kill(c);
				if (c.waiters != null) foreach (Coroutine w in c.waiters) Advance(w);
				return;
			}
			object y = c.routine.Current;
			c.frame = frame;
			c.atEndOfFrame = inEndOfFrame;
			c.wait = y;
			if (y is WaitForSeconds) c.until = time + ((WaitForSeconds)y).seconds;
			Coroutine child = y is IEnumerator ? StartRoutine(c.owner, (IEnumerator)y, null) : y as Coroutine;
			if (y is IEnumerator) c.wait = child;
			if (child != null && !child.done)
			{
				if (child.waiters == null) child.waiters = new List<Coroutine>();
				child.waiters.Add(c);
			}
			else if (child != null) c.wait = null;
		}

		// phase 0: after Update; 1: end of frame; 2: after FixedUpdate.
		static void Resume(int phase)
		{
			foreach (Coroutine c in routines.ToArray())
			{
				if (c.done) continue;
				if (!Alive(c.owner)) { Kill(c); continue; }
				object w = c.wait;
				bool go;
				if (w is Coroutine) go = false;
				else if (w is WaitForEndOfFrame) go = phase == 1 && (c.frame < frame || !c.atEndOfFrame);
				else if (w is WaitForFixedUpdate) go = phase == 2 && c.frame < frame;
				else if (phase != 0 || c.frame >= frame) go = false;
				else if (w is WaitForSeconds) go = time >= c.until - 1e-4;
				else if (w is WWW) go = ((WWW)w).isDone;
				else if (w is AsyncOperation) go = ((AsyncOperation)w).isDone;
				else go = true;
				if (go) Advance(c);
			}
		}

		internal static void Log(LogType type, object message)
		{
			if (LogHandler != null) LogHandler(type, message == null ? "Null" : message.ToString());
		}
	}
}
