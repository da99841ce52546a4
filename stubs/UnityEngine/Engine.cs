// A plain stand-in for the Unity engine, not Unity itself: the frame loop, time, input, scene loads
// and the saved data. Host is the stand-in's own face to the program that plays Unity's part.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		public const float frameTime = 0.02f;
		public static readonly List<GameObject> scene = new List<GameObject>();
		// Builds the named scene into the emptied one.
		public static Action<string> buildScene;
		public static bool quit;
		static readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();
		static readonly Dictionary<GameObject, float> doomed = new Dictionary<GameObject, float>();

		// A prefab is not in the scene: Find, tags and the frame loop never see it.
		public static GameObject Prefab(string name)
		{
			return new GameObject(name, false);
		}

		internal static void Destroy(GameObject g, float t)
		{
			float left;
			doomed[g] = doomed.TryGetValue(g, out left) ? Math.Min(left, t) : t;
		}

		// Runs one frame with the input given for it: Start once before an object's first Update,
		// Update on each active behaviour, then the removals that are due and a level load.
		public static void Frame(Vector3? click = null, KeyCode key = KeyCode.None)
		{
			Input.click = click != null;
			Input.mousePosition = click ?? Input.mousePosition;
			Input.key = key;
			List<MonoBehaviour> live = new List<MonoBehaviour>();
			foreach(GameObject g in scene)
				foreach(Component c in g.components)
					if(c is MonoBehaviour m)
						live.Add(m);
			foreach(MonoBehaviour m in live)
				if(m.gameObject.activeInHierarchy && started.Add(m))
					Call(m, "Start");
			foreach(MonoBehaviour m in live)
				if(m.gameObject.activeInHierarchy)
					Call(m, "Update");
			foreach(GameObject g in new List<GameObject>(doomed.Keys))
			{
				if(doomed[g] > 0f)
				{
					doomed[g] -= Time.deltaTime;
					continue;
				}
				doomed.Remove(g);
				Remove(g);
			}
			string level = Application.next;
			if(level == null)
				return;
			Application.next = null;
			scene.Clear();
			started.Clear();
			doomed.Clear();
			Application.loadedLevelName = level;
			buildScene(level);
		}

		static void Remove(GameObject g)
		{
			scene.Remove(g);
			foreach(Transform child in g.transform.children)
				Remove(child.gameObject);
		}

		// Like Unity, an error in a script is logged and the frame goes on.
		static void Call(MonoBehaviour m, string message)
		{
			MethodInfo method = m.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			try
			{
				if(method != null)
					method.Invoke(m, BindingFlags.DoNotWrapExceptions, null, null, null);
			}
			catch(Exception e)
			{
				Console.Error.WriteLine(e);
			}
		}
	}

	public static class Time
	{
		public static float timeScale = 1f;
		public static float deltaTime { get { return Host.frameTime * timeScale; } }
	}

	public enum KeyCode
	{
		None,
		A,
		X,
		Escape
	}

	// Each input is true only in the frame the host gives it.
	public static class Input
	{
		internal static bool click;
		internal static KeyCode key;
		public static Vector3 mousePosition { get; internal set; }

		public static bool GetMouseButtonDown(int button)
		{
			return click && button == 0;
		}

		public static bool GetMouseButtonUp(int button)
		{
			return click && button == 0;
		}

		public static bool GetKeyDown(KeyCode k)
		{
			return k != KeyCode.None && k == key;
		}
	}

	public static class Application
	{
		internal static string next;
		public static string loadedLevelName { get; internal set; }

		// The scene changes at the end of the frame.
		public static void LoadLevel(string name)
		{
			next = name;
		}

		public static void Quit()
		{
			Host.quit = true;
		}
	}

	// Kept in memory, and on disk between starts once Load names the file.
	public static class PlayerPrefs
	{
		static readonly SortedDictionary<string, object> prefs = new SortedDictionary<string, object>();
		static string file;

		public static IEnumerable<KeyValuePair<string, object>> all { get { return prefs; } }

		public static bool HasKey(string key) { return prefs.ContainsKey(key); }
		public static int GetInt(string key) { object v; return prefs.TryGetValue(key, out v) && v is int i ? i : 0; }
		public static float GetFloat(string key) { object v; return prefs.TryGetValue(key, out v) && v is float f ? f : 0f; }
		public static void SetInt(string key, int value) { prefs[key] = value; }
		public static void SetFloat(string key, float value) { prefs[key] = value; }
		public static void DeleteAll() { prefs.Clear(); }

		public static void Load(string path)
		{
			file = path;
			if(!File.Exists(path))
				return;
			foreach(string line in File.ReadAllLines(path))
			{
				string[] part = line.Split('\t');
				prefs[part[0]] = part[1] == "float" ? float.Parse(part[2], CultureInfo.InvariantCulture) : (object)int.Parse(part[2]);
			}
		}

		public static void Save()
		{
			if(file == null)
				return;
			List<string> lines = new List<string>();
			foreach(KeyValuePair<string, object> kv in prefs)
				lines.Add(kv.Key + (kv.Value is float f ? "\tfloat\t" + f.ToString("R", CultureInfo.InvariantCulture) : "\tint\t" + kv.Value));
			File.WriteAllLines(file, lines);
		}
	}
}
