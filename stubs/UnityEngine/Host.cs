// Stand-in for Unity's player loop, scenes, time, input, application, saves and web requests.
// Host is not Unity API: the program that plays the engine's part (example/, tests/) calls it to load scenes and run frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Threading;

namespace UnityEngine
{
	public static class Host
	{
		internal class Call { public MonoBehaviour owner; public string method; public float due; }

		public const float step = 0.02f;
		public static bool quit;
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Call> invokes = new List<Call>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<string> scenes = new List<string>();
		static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
		static List<Component> building;
		internal static string pendingLoad;
		internal static AsyncOperation pendingOp;

		public static IEnumerable<GameObject> Objects { get { return objects.ToArray(); } }

		/// <summary>Registers a scene; the first one registered is scene 0.</summary>
		public static void RegisterScene(string name, Action build)
		{
			if (!builders.ContainsKey(name)) scenes.Add(name);
			builders[name] = build;
		}

		/// <summary>Destroys the current scene and builds the one registered under that name; Awake runs once it is built.</summary>
		public static void LoadScene(string name)
		{
			foreach (GameObject go in objects.ToArray()) if (!go.transform.parent) Object.Destroy(go);
			Application.loadedLevel = scenes.IndexOf(name);
			building = new List<Component>();
			builders[name]();
			List<Component> built = building;
			building = null;
			Awaken(built);
		}

		internal static void Awaken(List<Component> added)
		{
			if (building != null) { building.AddRange(added); return; }
			foreach (Component c in added) if (c) Send(c, "Awake", null);
		}

		/// <summary>Calls a message method by name on a behaviour, private ones too; false when it has none.</summary>
		internal static bool Send(Component c, string method, object arg)
		{
			for (Type t = c.GetType(); c is MonoBehaviour && t != typeof(MonoBehaviour); t = t.BaseType)
			{
				MethodInfo m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.Where(x => x.Name == method && x.GetParameters().Length <= 1).OrderByDescending(x => x.GetParameters().Length).FirstOrDefault();
				if (m == null) continue;
				m.Invoke(c, m.GetParameters().Length == 1 ? new[] { arg } : null);
				return true;
			}
			return false;
		}

		static bool Live(MonoBehaviour b) { return b && b.gameObject.activeInHierarchy; }

		/// <summary>One frame: time moves, Start/FixedUpdate/Update run, due Invokes fire, coroutines step, a requested level loads.</summary>
		public static void Frame()
		{
			Time.time += step;
			var behaviours = objects.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();
			foreach (MonoBehaviour b in behaviours)
				if (!b.started && Live(b)) { b.started = true; Send(b, "Start", null); }
			foreach (MonoBehaviour b in behaviours) if (b.started && Live(b)) Send(b, "FixedUpdate", null);
			foreach (MonoBehaviour b in behaviours) if (b.started && Live(b)) Send(b, "Update", null);
			foreach (Call call in invokes.Where(i => i.due <= Time.time + step / 2).ToList())
			{
				invokes.Remove(call);
				if (call.owner) Send(call.owner, call.method, null);
			}
			invokes.RemoveAll(i => !i.owner);
			foreach (Coroutine co in coroutines.ToList())
				if (co.owner && co.owner.gameObject.activeInHierarchy) Step(co);
			coroutines.RemoveAll(co => co.done || !co.owner);
			if (pendingLoad != null)
			{
				string name = pendingLoad;
				pendingLoad = null;
				LoadScene(name);
				pendingOp.isDone = true;
			}
			Input.Clear();
		}

		internal static void Step(Coroutine co)
		{
			object wait = co.routine.Current;
			if (wait is WWW www && !www.isDone || wait is AsyncOperation op && !op.isDone) return;
			co.done = !co.routine.MoveNext();
		}

		/// <summary>Runs frames for that many seconds of game time, then goes on while web replies are still coming, and a little after.</summary>
		public static void Run(float seconds)
		{
			for (float t = 0; t < seconds && !quit; t += step) Frame();
			int after = WWW.pending > 0 ? 5 : 1;
			for (DateTime end = DateTime.Now.AddSeconds(10); WWW.pending > 0 && DateTime.Now < end && !quit; Thread.Sleep(10)) Frame();
			for (; after > 0; after--) Frame();
		}
	}

	public static class Time
	{
		public static float time;
		public static float deltaTime { get { return Host.step * timeScale; } }
		public static float smoothDeltaTime { get { return deltaTime; } }
		public static float timeScale = 1f;
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
	public enum KeyCode { None, Escape }

	public struct Touch
	{
		public int fingerId;
		public Vector2 position;
		public Vector2 deltaPosition;
		public TouchPhase phase;
	}

	/// <summary>Reports what the host sets for the next frame; cleared after each frame.</summary>
	public static class Input
	{
		public static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
		public static readonly List<Touch> touches = new List<Touch>();
		public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		public static readonly HashSet<int> mouseButtons = new HashSet<int>();

		public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }
		public static int touchCount { get { return touches.Count; } }
		public static Touch GetTouch(int index) { return touches[index]; }
		public static float GetAxisRaw(string axisName) { return axes.TryGetValue(axisName, out float v) ? v : 0f; }
		public static bool GetMouseButton(int button) { return mouseButtons.Contains(button); }

		internal static void Clear()
		{
			keysDown.Clear();
			touches.Clear();
			axes.Clear();
			mouseButtons.Clear();
		}
	}

	public static class Screen
	{
		public static int width = 800;
	}

	public enum RuntimePlatform { WindowsEditor, Android }

	public static class Application
	{
		public static RuntimePlatform platform = RuntimePlatform.WindowsEditor;
		public static int loadedLevel { get; internal set; }

		public static void Quit() { Host.quit = true; }

		/// <summary>The level loads at the end of the current frame.</summary>
		public static AsyncOperation LoadLevelAsync(string levelName)
		{
			Host.pendingLoad = levelName;
			return Host.pendingOp = new AsyncOperation();
		}
	}

	public class AsyncOperation
	{
		public bool isDone { get; internal set; }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogWarning(object message) { Console.WriteLine("Warning: " + message); }
	}

	/// <summary>Saved values, kept in a file (playerprefs.txt beside the program unless path is set) so they survive a restart.</summary>
	public static class PlayerPrefs
	{
		public static string path = Path.Combine(AppContext.BaseDirectory, "playerprefs.txt");
		static Dictionary<string, string> values;

		static Dictionary<string, string> Values
		{
			get
			{
				if (values == null)
				{
					values = new Dictionary<string, string>();
					if (File.Exists(path))
						foreach (string line in File.ReadAllLines(path)) values[line.Split('\t')[0]] = line.Substring(line.IndexOf('\t') + 1);
				}
				return values;
			}
		}

		static void Set(string key, string value)
		{
			Values[key] = value;
			File.WriteAllLines(path, values.Select(kv => kv.Key + "\t" + kv.Value));
		}

		public static bool HasKey(string key) { return Values.ContainsKey(key); }
		public static int GetInt(string key, int defaultValue = 0) { return HasKey(key) ? int.Parse(values[key]) : defaultValue; }
		public static string GetString(string key, string defaultValue = "") { return HasKey(key) ? values[key] : defaultValue; }
		public static void SetInt(string key, int value) { Set(key, value.ToString()); }
		public static void SetString(string key, string value) { Set(key, value); }

		public static void DeleteAll()
		{
			values = new Dictionary<string, string>();
			File.Delete(path);
		}
	}

	/// <summary>A web request posted with HttpClient, which follows the machine's proxy setting (http_proxy).</summary>
	public class WWW
	{
		static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(8) };
		internal static int pending;
		public bool isDone { get; private set; }
		public string text { get; private set; }
		public string error { get; private set; }

		public WWW(string url, byte[] postData)
		{
			Interlocked.Increment(ref pending);
			client.PostAsync(url, new ByteArrayContent(postData)).ContinueWith(async task =>
			{
				try
				{
					HttpResponseMessage reply = task.Result;
					text = await reply.Content.ReadAsStringAsync();
					if (!reply.IsSuccessStatusCode) error = (int)reply.StatusCode + " " + reply.ReasonPhrase;
				}
				catch (Exception e) { error = (e.InnerException ?? e).Message; }
				isDone = true;
				Interlocked.Decrement(ref pending);
			});
		}
	}
}
