// Stand-in for the Unity engine's player loop: the host side that registers scenes, loads them, drives frames and input.
// Also Time, Input, Screen, Application and PlayerPrefs as the scripts read them. No rendering.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine
{
	/// <summary>
	/// Runs scenes without the engine. Callers register builder callbacks by name. LoadScene
	/// destroys root objects not kept by DontDestroyOnLoad, builds the named scene and holds back
	/// Awake and OnEnable until the whole scene exists. Each Frame advances the clocks and runs as
	/// many fixed steps as the scaled time covers. It then runs Update, resumes waiting coroutines,
	/// runs LateUpdate and end-of-frame coroutines, destroys queued objects and performs any queued
	/// scene load. Callbacks are found by name through reflection, including non-public ones, and
	/// cached by type, name and whether they take an argument. All state is static, so only Reset
	/// clears objects, clocks, input, prefs and physics.
	/// </summary>
	public static class Host
	{
		public static Action<string> Log = Console.WriteLine;
		public static readonly List<string> Errors = new List<string>();
		static readonly List<string> sceneNames = new List<string>();
		static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<Object> destroyQueue = new List<Object>();
		internal static int deferWake;
		static string pendingScene;
		static int pendingFrame;
		static AsyncOperation pendingOp;
		static float gameTime;

		public static void RegisterScene(string name, Action build)
		{
			if (!builders.ContainsKey(name)) sceneNames.Add(name);
			builders[name] = build;
		}

		internal static string SceneName(int index) { return sceneNames[index]; }

		/// <summary>Destroys every object not kept by DontDestroyOnLoad, builds the named scene and wakes it.</summary>
		public static void LoadScene(string name)
		{
			foreach (GameObject go in objects.ToArray())
				if (!go.destroyed && go.transform.parent == null && !go.keep) DestroyNow(go);
			int first = objects.Count;
			deferWake++;
			try { builders[name](); }
			finally { deferWake--; }
			Application.loadedLevel = sceneNames.IndexOf(name);
			Application.loadedLevelName = name;
			foreach (GameObject go in objects.GetRange(first, objects.Count - first)) WakeObject(go);
		}

		/// <summary>Marks a built hierarchy as an asset: never alive, only copied by Instantiate.</summary>
		public static GameObject Prefab(GameObject go)
		{
			go.asset = true;
			foreach (Transform t in go.transform.children.ToArray()) Prefab(t.gameObject);
			return go;
		}

		public static void SetScreen(int width, int height) { Screen.width = width; Screen.height = height; }

		public static void Press(int button, Vector2 position)
		{
			Input.held[button] = Input.down[button] = true;
			Input.pos[button] = position;
			Input.mousePosition = position;
		}

		public static void Move(int button, Vector2 position)
		{
			Input.pos[button] = position;
			Input.moved[button] = true;
			Input.mousePosition = position;
		}

		public static void Release(int button)
		{
			Input.held[button] = false;
			Input.up[button] = true;
		}

		/// <summary>The PlayerPrefs file: a second start that points here sees what the first saved; null keeps them in memory.</summary>
		public static string PrefsFile
		{
			get { return PlayerPrefs.file; }
			set { PlayerPrefs.Load(value); }
		}

		/// <summary>Destroys everything, kept objects too, and starts time, input, prefs and physics afresh.</summary>
		public static void Reset()
		{
			foreach (GameObject go in objects.ToArray())
				if (!go.destroyed && go.transform.parent == null) DestroyNow(go);
			objects.Clear(); behaviours.Clear(); coroutines.Clear(); destroyQueue.Clear(); Errors.Clear();
			pendingScene = null;
			Time.timeScale = 1; Time.time = Time.fixedTime = gameTime = Time.realtimeSinceStartup = 0; Time.frameCount = 0;
			Input.Clear();
			SetScreen(480, 800);
			Handheld.playedMovie = null;
			Handheld.vibrations = 0;
			PlayerPrefs.Load(null);
			Physics.Reset();
		}

		/// <summary>Runs frames of frameSeconds real time until seconds of real time have passed.</summary>
		public static void Run(float seconds, float frameSeconds = 0.02f)
		{
			for (float t = 0; t < seconds - 1e-4f; t += frameSeconds) Frame(frameSeconds);
		}

		/// <summary>One frame: fixed steps for the scaled time, Update, coroutines, LateUpdate, end of frame.</summary>
		public static void Frame(float realSeconds = 0.02f)
		{
			Time.frameCount++;
			Time.unscaledDeltaTime = realSeconds;
			Time.realtimeSinceStartup += realSeconds;
			gameTime += realSeconds * Time.timeScale;
			RunStarts();
			while (Time.fixedTime + Time.fixedDeltaTime <= gameTime + 1e-5f)
			{
				Time.fixedTime += Time.fixedDeltaTime;
				Time.time = Time.fixedTime;
				Time.deltaTime = Time.fixedDeltaTime;
				Call(2);
				Physics.Step(Time.fixedDeltaTime);
				Resume(typeof(WaitForFixedUpdate));
				RunStarts();
			}
			Time.time = gameTime;
			Time.deltaTime = realSeconds * Time.timeScale;
			if (Input.down[0] && Camera.main != null)
			{
				RaycastHit hit;
				if (Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit, Mathf.Infinity, -1))
					hit.collider.gameObject.SendMessage("OnMouseDown", SendMessageOptions.DontRequireReceiver);
			}
			Call(1);
			Resume(null);
			Call(3);
			Resume(typeof(WaitForEndOfFrame));
			foreach (Object o in destroyQueue.ToArray()) DestroyNow(o);
			destroyQueue.Clear();
			Input.EndFrame();
			if (pendingScene != null && Time.frameCount >= pendingFrame)
			{
				string scene = pendingScene;
				AsyncOperation op = pendingOp;
				pendingScene = null;
				LoadScene(scene);
				if (op != null) op.isDone = true;
			}
		}

		/// <summary>A load happens at the end of the frame; an asynchronous one a frame later, its loading screen up meanwhile.</summary>
		internal static AsyncOperation QueueLoad(string name, bool async)
		{
			pendingScene = name;
			pendingFrame = Time.frameCount + (async ? 1 : 0);
			return pendingOp = new AsyncOperation();
		}

		static void RunStarts()
		{
			foreach (MonoBehaviour mb in behaviours.ToArray())
				if (!mb.started && mb.Alive)
				{
					mb.started = true;
					Invoke(mb, "Start", null, false);
				}
		}

		static void Call(int which)
		{
			foreach (MonoBehaviour mb in behaviours.ToArray())
			{
				if (!mb.started || !mb.Alive) continue;
				Action a = which == 1 ? mb.update : which == 2 ? mb.fixedUpdate : mb.lateUpdate;
				if (a == null) continue;
				try { a(); }
				catch (Exception e) { Debug.LogException(e); }
			}
		}

		/// <summary>Resumes the coroutines waiting on this kind of yield (null: a frame, seconds, a load).</summary>
		static void Resume(Type kind)
		{
			foreach (Coroutine c in coroutines.ToArray())
			{
				if (c.done || c.stepFrame == Time.frameCount && kind == null) continue;
				object w = c.routine.Current;
				bool ready = kind != null ? w != null && w.GetType() == kind
					: w == null || w is WaitForSeconds && Time.time >= c.resumeAt || w is AsyncOperation && ((AsyncOperation)w).isDone;
				if (ready) Step(c);
			}
		}

		internal static void Step(Coroutine c)
		{
			if (c.done) return;
			if (!c.owner.gameObject.activeInHierarchy) { Stop(c); return; }
			while (true)
			{
				bool more;
				try { more = c.routine.MoveNext(); }
				catch (Exception e) { Debug.LogException(e); more = false; }
				if (!more) { Stop(c); break; }
				object w = c.routine.Current;
				c.stepFrame = Time.frameCount;
				if (w is WaitForSeconds) c.resumeAt = Time.time + ((WaitForSeconds)w).seconds;
				Coroutine child = w as Coroutine;
				if (child == null || !child.done) break;
			}
		}

		internal static void Stop(Coroutine c)
		{
			if (c.done) return;
			c.done = true;
			coroutines.Remove(c);
			foreach (Coroutine parent in coroutines.ToArray())
				if (parent.routine.Current == c) Step(parent);
		}

		internal static void StopCoroutines(MonoBehaviour owner, string method)
		{
			foreach (Coroutine c in coroutines.ToArray())
				if (c.owner == (object)owner && (method == null || c.method == method)) { c.done = true; coroutines.Remove(c); }
		}

		/// <summary>Calls a method by name, any visibility, with none or one argument; an IEnumerator result runs as a coroutine.</summary>
		internal static bool Invoke(MonoBehaviour mb, string name, object arg, bool hasArg)
		{
			MethodInfo m = Find(mb.GetType(), name, hasArg);
			if (m == null) return false;
			try
			{
				object r = m.Invoke(mb, m.GetParameters().Length == 1 ? new[] { arg } : null);
				if (r is IEnumerator) mb.StartCoroutine((IEnumerator)r);
			}
			catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
			catch (ArgumentException e) { Debug.LogError("Failed to call function " + name + " of class " + mb.GetType().Name + ": " + e.Message); }
			return true;
		}

		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

		internal static MethodInfo Find(Type type, string name, bool hasArg)
		{
			string key = type.FullName + "." + name + hasArg;
			MethodInfo found;
			if (methods.TryGetValue(key, out found)) return found;
			for (Type t = type; found == null && t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					int n = m.GetParameters().Length;
					if (m.Name != name || n > 1) continue;
					if (found == null || (n == 1) == hasArg) found = m;
				}
			return methods[key] = found;
		}

		internal static void Register(GameObject go) { objects.Add(go); }

		internal static void Added(Component c)
		{
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb != null) behaviours.Add(mb);
			if (deferWake == 0 && c.gameObject.activeInHierarchy) Wake(c);
		}

		internal static void WakeObject(GameObject go)
		{
			if (!go.destroyed && go.activeInHierarchy)
				foreach (Component c in go.components.ToArray()) Wake(c);
		}

		internal static void Wake(Component c)
		{
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb == null || c.destroyed) return;
			if (!mb.awoken)
			{
				mb.awoken = true;
				mb.update = Delegate<Action>(mb, "Update");
				mb.fixedUpdate = Delegate<Action>(mb, "FixedUpdate");
				mb.lateUpdate = Delegate<Action>(mb, "LateUpdate");
				Invoke(mb, "Awake", null, false);
			}
			if (mb.enabled && !mb.onEnabled && mb.gameObject.activeInHierarchy)
			{
				mb.onEnabled = true;
				Invoke(mb, "OnEnable", null, false);
			}
		}

		static T Delegate<T>(MonoBehaviour mb, string name) where T : class
		{
			MethodInfo m = Find(mb.GetType(), name, false);
			return m == null || m.GetParameters().Length != 0 || m.ReturnType != typeof(void) ? null : (T)(object)System.Delegate.CreateDelegate(typeof(T), mb, m);
		}

		internal static void Disable(Component c)
		{
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb == null || !mb.onEnabled) return;
			mb.onEnabled = false;
			Invoke(mb, "OnDisable", null, false);
		}

		/// <summary>Called after an object left the active hierarchy: OnDisable and its coroutines end.</summary>
		internal static void Deactivated(GameObject go)
		{
			foreach (Component c in go.components.ToArray())
			{
				Disable(c);
				if (c is MonoBehaviour) StopCoroutines((MonoBehaviour)c, null);
			}
			foreach (Transform t in go.transform.children.ToArray())
				if (t.gameObject.activeSelf) Deactivated(t.gameObject);
		}

		internal static void Activated(GameObject go)
		{
			WakeObject(go);
			foreach (Transform t in go.transform.children.ToArray())
				if (t.gameObject.activeSelf) Activated(t.gameObject);
		}

		internal static void QueueDestroy(Object o) { if (!destroyQueue.Contains(o)) destroyQueue.Add(o); }

		internal static void DestroyNow(Object o)
		{
			if (o == null) return;
			GameObject go = o as GameObject;
			if (go == null)
			{
				Component c = (Component)o;
				if (c is Transform) return;
				Disable(c);
				if (c is MonoBehaviour) { StopCoroutines((MonoBehaviour)c, null); if (((MonoBehaviour)c).awoken) Invoke((MonoBehaviour)c, "OnDestroy", null, false); behaviours.Remove((MonoBehaviour)c); }
				c.gameObject.components.Remove(c);
				c.destroyed = true;
				return;
			}
			if (go.activeInHierarchy) Deactivated(go);
			DestroyTree(go);
			if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
		}

		static void DestroyTree(GameObject go)
		{
			foreach (Transform t in go.transform.children.ToArray()) DestroyTree(t.gameObject);
			foreach (Component c in go.components)
			{
				MonoBehaviour mb = c as MonoBehaviour;
				if (mb != null)
				{
					if (mb.awoken) Invoke(mb, "OnDestroy", null, false);
					behaviours.Remove(mb);
				}
				c.destroyed = true;
			}
			go.destroyed = true;
			objects.Remove(go);
		}

		/// <summary>The components of type T on live scene objects.</summary>
		internal static List<T> Live<T>() where T : Component
		{
			List<T> list = new List<T>();
			foreach (GameObject go in objects)
				if (go.activeInHierarchy)
					foreach (Component c in go.components)
						if (c is T) list.Add((T)c);
			return list;
		}
	}

	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		public static float fixedTime { get; internal set; }
		public static float unscaledDeltaTime { get; internal set; }
		public static float realtimeSinceStartup { get; internal set; }
		public static int frameCount { get; internal set; }
		public static float fixedDeltaTime = 0.02f;
		public static float timeScale = 1;
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public int fingerId;
		public Vector2 position;
		public TouchPhase phase;
	}

	public static class Input
	{
		internal static bool[] held = new bool[3], down = new bool[3], up = new bool[3], moved = new bool[3];
		internal static Vector2[] pos = new Vector2[3];
		public static Vector3 mousePosition { get; internal set; }

		/// <summary>
		/// Only three button slots exist, fed by Press, Move and Release; the down, up and moved
		/// flags last until EndFrame at the close of the Frame after they were set.
		/// </summary>
		public static bool GetMouseButton(int button) { return held[button]; }
		public static bool GetMouseButtonDown(int button) { return down[button]; }
		public static bool GetMouseButtonUp(int button) { return up[button]; }

		/// <summary>
		/// Held or just-released mouse buttons are reported as touches here, with the button index
		/// as fingerId; Unity's touch API reports only real touches. A press and release in the
		/// same frame shows as Began, not Ended.
		/// </summary>
		static List<Touch> Touches()
		{
			List<Touch> list = new List<Touch>();
			for (int i = 0; i < 3; i++)
				if (held[i] || up[i])
					list.Add(new Touch { fingerId = i, position = pos[i], phase = down[i] ? TouchPhase.Began : up[i] ? TouchPhase.Ended : moved[i] ? TouchPhase.Moved : TouchPhase.Stationary });
			return list;
		}

		public static int touchCount { get { return Touches().Count; } }
		public static Touch GetTouch(int index) { return Touches()[index]; }

		internal static void EndFrame()
		{
			for (int i = 0; i < 3; i++) down[i] = up[i] = moved[i] = false;
		}

		internal static void Clear()
		{
			EndFrame();
			for (int i = 0; i < 3; i++) held[i] = false;
			mousePosition = Vector3.zero;
		}
	}

	public static class Screen
	{
		/// <summary>
		/// A fixed 480 by 800 unless the host calls SetScreen, where Unity reports the real screen
		/// or window size.
		/// </summary>
		public static int width { get; internal set; } = 480;
		public static int height { get; internal set; } = 800;
	}

	public class AsyncOperation : YieldInstruction
	{
		public bool isDone { get; internal set; }
	}

	public static class Application
	{
		/// <summary>
		/// Stored but read by nothing here: frame length comes from the caller of Frame or Run, so
		/// unlike Unity it throttles nothing.
		/// </summary>
		public static int targetFrameRate = -1;
		public static int loadedLevel { get; internal set; }
		public static string loadedLevelName { get; internal set; }
		public static void LoadLevel(string name) { Host.QueueLoad(name, false); }
		public static void LoadLevel(int index) { Host.QueueLoad(Host.SceneName(index), false); }
		public static AsyncOperation LoadLevelAsync(string name) { return Host.QueueLoad(name, true); }
	}

	/// <summary>Saved ints and strings, written through to a plain JSON file when the host names one.</summary>
	public static class PlayerPrefs
	{
		internal static string file;
		static Dictionary<string, int> ints = new Dictionary<string, int>();
		static Dictionary<string, string> strings = new Dictionary<string, string>();

		class Saved
		{
			public Dictionary<string, int> ints { get; set; }
			public Dictionary<string, string> strings { get; set; }
		}

		internal static void Load(string path)
		{
			file = path;
			ints = new Dictionary<string, int>();
			strings = new Dictionary<string, string>();
			if (path == null || !File.Exists(path)) return;
			Saved s = JsonSerializer.Deserialize<Saved>(File.ReadAllText(path));
			ints = s.ints;
			strings = s.strings;
		}

		public static void Save()
		{
			if (file != null) File.WriteAllText(file, JsonSerializer.Serialize(new Saved { ints = ints, strings = strings }));
		}

		public static int GetInt(string key) { int v; return ints.TryGetValue(key, out v) ? v : 0; }
		public static string GetString(string key) { string v; return strings.TryGetValue(key, out v) ? v : ""; }
		/// <summary>
		/// Every SetInt and SetString writes the whole file at once when one is named, whereas
		/// Unity keeps changes in memory until PlayerPrefs.Save or quit; floats, HasKey and
		/// deletion are absent here.
		/// </summary>
		public static void SetInt(string key, int value) { ints[key] = value; Save(); }
		public static void SetString(string key, string value) { strings[key] = value; Save(); }
	}
}
