// Stand-in for the Unity engine: the frame loop that the host drives, and the engine services that
// src/ calls (time, input, scenes, saved prefs, console).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// The host registers the scenes in build order and runs frames; the scripts never call this.
	/// </summary>
	public static class Engine
	{
		public const float FrameTime = 0.02f;
		public static TextWriter Out = Console.Out;
		static readonly List<KeyValuePair<string, Action>> scenes = new List<KeyValuePair<string, Action>>();
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Invocation> invokes = new List<Invocation>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static readonly HashSet<GameObject> destroying = new HashSet<GameObject>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		static object levelToLoad;
		static bool loading;
		internal static double now;
		static long frame;

		internal class Invocation
		{
			public MonoBehaviour owner;
			public string method;
			public double due;
		}

		public static IEnumerable<GameObject> Objects
		{
			get { return objects; }
		}

		public static void Print(string line)
		{
			Out.WriteLine(line);
		}

		public static void AddScene(string name, Action build)
		{
			scenes.Add(new KeyValuePair<string, Action>(name, build));
		}

		// A fresh start: no objects (kept ones too), nothing waiting, no scenes, time at 0.
		public static void Reset()
		{
			foreach (GameObject o in objects)
				o.destroyed = true;
			objects.Clear();
			invokes.Clear();
			coroutines.Clear();
			destroying.Clear();
			levelToLoad = null;
			scenes.Clear();
			now = Time.time = 0;
			Time.timeScale = 1;
		}

		internal static void RequestLoad(object level)
		{
			levelToLoad = level;
		}

		/// <summary>
		/// Loads a scene by name or build index at once: all but the kept objects go, the scene is
		/// built, then its scripts wake.
		/// </summary>
		public static void Load(object level)
		{
			int index = level is int ? (int)level : scenes.FindIndex(s => s.Key == (string)level);
			if (index < 0 || index >= scenes.Count)
			{
				Print("error level " + level + " is not in the build");
				return;
			}
			foreach (GameObject o in objects.Where(o => !o.kept).ToList())
				Remove(o);
			Application.loadedLevel = index;
			Application.loadedLevelName = scenes[index].Key;
			loading = true;
			try
			{
				scenes[index].Value();
			}
			finally
			{
				loading = false;
			}
			foreach (GameObject o in objects.ToList())
				Wake(o);
			Print("scene " + scenes[index].Key);
		}

		static void Remove(GameObject o)
		{
			foreach (Transform child in o.transform.Children.ToList())
				Remove(child.gameObject);
			o.destroyed = true;
			objects.Remove(o);
			invokes.RemoveAll(i => i.owner.gameObject == o);
			coroutines.RemoveAll(c => c.owner.gameObject == o);
		}

		internal static void Wake(GameObject o)
		{
			if (loading || !o.activeSelf)
				return;
			foreach (MonoBehaviour b in o.components.OfType<MonoBehaviour>().Where(b => !b.awoken).ToList())
			{
				b.awoken = true;
				Call(b, "Awake", null);
			}
		}

		static IEnumerable<MonoBehaviour> Running()
		{
			return objects.Where(o => o.activeSelf).SelectMany(o => o.components.OfType<MonoBehaviour>()).Where(b => b.enabled).ToList();
		}

		/// <summary>
		/// One frame: Start where due, Update, the due Invoke calls, the coroutines, OnGUI, then the
		/// end of the frame (destroys and a scene load).
		/// </summary>
		public static void Frame()
		{
			Time.deltaTime = FrameTime * Time.timeScale;
			now += Time.deltaTime;
			frame++;
			Time.time = (float)now;
			foreach (MonoBehaviour b in Running().Where(b => !b.started))
			{
				b.started = true;
				Call(b, "Start", null);
			}
			foreach (MonoBehaviour b in Running())
				Call(b, "Update", null);
			List<Invocation> due = invokes.Where(i => i.due <= now + 1e-4).OrderBy(i => i.due).ToList();
			invokes.RemoveAll(due.Contains);
			foreach (Invocation i in due.Where(i => !i.owner.gameObject.destroyed))
				Call(i.owner, i.method, null);
			foreach (Coroutine c in coroutines.Where(c => c.frame < frame && c.resumeAt <= now + 1e-4).ToList())
				Resume(c);
			GUI.labels.Clear();
			foreach (MonoBehaviour b in Running())
				Call(b, "OnGUI", null);
			foreach (GameObject o in destroying.ToList())
				Remove(o);
			destroying.Clear();
			if (levelToLoad != null)
			{
				object level = levelToLoad;
				levelToLoad = null;
				Load(level);
			}
		}

		static void Resume(Coroutine c)
		{
			coroutines.Remove(c);
			if (!c.owner.gameObject.destroyed)
				Step(c);
		}

		// Runs a coroutine to its next yield and keeps it until what it waits for comes.
		internal static void Step(Coroutine c)
		{
			try
			{
				if (!c.routine.MoveNext())
					return;
			}
			catch (Exception e)
			{
				Print("error " + e.GetType().Name + ": " + e.Message);
				return;
			}
			WaitForSeconds wait = c.routine.Current as WaitForSeconds;
			c.resumeAt = wait == null ? now : now + wait.seconds;
			c.frame = frame;
			coroutines.Add(c);
		}

		/// <summary>
		/// Calls a script's method by name, private ones too, with the value when it takes one. An
		/// exception is printed and the frame goes on. Returns whether the script has the method.
		/// </summary>
		internal static bool Call(MonoBehaviour b, string name, object value)
		{
			MethodInfo m;
			if (!methods.TryGetValue((b.GetType(), name), out m))
			{
				m = b.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
					.FirstOrDefault(x => x.Name == name && x.GetParameters().Length <= 1);
				methods[(b.GetType(), name)] = m;
			}
			if (m == null)
				return false;
			try
			{
				m.Invoke(b, m.GetParameters().Length == 0 ? null : new object[] { value });
			}
			catch (Exception e)
			{
				Exception inner = e.InnerException ?? e;
				Print("error " + inner.GetType().Name + ": " + inner.Message + " in " + b.GetType().Name + "." + name);
			}
			return true;
		}
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
		public static float timeScale = 1;
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public Vector2 position;
		public Vector2 deltaPosition;
		public TouchPhase phase;
	}

	/// <summary>
	/// What the host hands in for the coming frame.
	/// </summary>
	public static class Input
	{
		public static Touch[] touches = new Touch[0];
		public static readonly HashSet<string> keysHeld = new HashSet<string>();
		public static readonly HashSet<string> keysReleased = new HashSet<string>();

		public static int touchCount
		{
			get { return touches.Length; }
		}

		public static Touch GetTouch(int index)
		{
			return touches[index];
		}

		public static bool GetKey(string name)
		{
			return keysHeld.Contains(name);
		}

		public static bool GetKeyUp(string name)
		{
			return keysReleased.Contains(name);
		}
	}

	public static class Screen
	{
		public static int width { get { return 960; } }
		public static int height { get { return 640; } }
	}

	public static class Application
	{
		public static int loadedLevel { get; internal set; }
		public static string loadedLevelName { get; internal set; }

		// Takes effect at the end of the frame.
		public static void LoadLevel(int index)
		{
			Engine.RequestLoad(index);
		}

		public static void LoadLevel(string name)
		{
			Engine.RequestLoad(name);
		}

		public static void OpenURL(string url)
		{
			Engine.Print("url " + url);
		}

		public static void Quit()
		{
			Engine.Print("quit");
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Engine.Print("log " + message);
		}
	}

	/// <summary>
	/// Saved ints, kept in memory and, where the host names a file, written there at each change.
	/// </summary>
	public static class PlayerPrefs
	{
		static readonly SortedDictionary<string, int> prefs = new SortedDictionary<string, int>();
		static string path;

		public static IEnumerable<KeyValuePair<string, int>> All
		{
			get { return prefs; }
		}

		// Reads the prefs from the file; with none, they start empty and are kept in memory only.
		public static void Open(string file)
		{
			path = file;
			prefs.Clear();
			if (file != null && File.Exists(file))
				foreach (string[] line in File.ReadAllLines(file).Select(l => l.Split('=')))
					prefs[line[0]] = int.Parse(line[1]);
		}

		public static int GetInt(string key)
		{
			int value;
			return prefs.TryGetValue(key, out value) ? value : 0;
		}

		public static void SetInt(string key, int value)
		{
			prefs[key] = value;
			Save();
		}

		public static void DeleteAll()
		{
			prefs.Clear();
			Save();
		}

		static void Save()
		{
			if (path != null)
				File.WriteAllLines(path, prefs.Select(p => p.Key + "=" + p.Value));
		}
	}
}
