// Stand-in for the Unity engine: the frame loop, scenes, time, input and the engine services that
// the game's scripts call. Not Unity's code: a small replacement run by the host example.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>The host's side of the engine: scenes, frames and input.</summary>
	public static class Engine
	{
		public static TextWriter Out = Console.Out;
		/// <summary>Builds the named scene's objects; set by the host.</summary>
		public static Action<string> SceneBuilder;
		public static string SceneName;
		public static bool QuitRequested;
		/// <summary>What the last frame drew with GUI and GUILayout.</summary>
		public static List<string> LastFrameDrawn = new List<string>();

		internal static List<GameObject> scene = new List<GameObject>();
		internal static List<GameObject> kept = new List<GameObject>();
		internal static bool building;
		internal static string pendingLevel;
		internal static List<string> drawing = new List<string>();
		static Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

		public static IEnumerable<GameObject> AllObjects()
		{
			return scene.Concat(kept);
		}

		/// <summary>Takes an object out of the scene, to serve as a prefab.</summary>
		public static GameObject Prefab(GameObject go)
		{
			scene.Remove(go);
			return go;
		}

		public static void Load(string name)
		{
			scene.Clear();
			SceneName = name;
			Out.WriteLine("[scene] " + name);
			building = true;
			try { SceneBuilder(name); }
			finally { building = false; }
			foreach (GameObject go in scene.ToArray())
				if (go.transform.parent == null)
					go.AwakeAll();
		}

		public static void Frame()
		{
			Time.deltaTime = Time.timeScale / 60f;
			Time.time += Time.deltaTime;
			drawing = new List<string>();
			foreach (MonoBehaviour mb in Behaviours())
				if (!mb.started && Live(mb))
				{
					mb.started = true;
					Call(mb, "Start");
				}
			foreach (string phase in new[] { "Update", "LateUpdate", "OnGUI" })
				foreach (MonoBehaviour mb in Behaviours())
					if (mb.started && Live(mb))
					{
						GUI.Reset();
						Call(mb, phase);
					}
			LastFrameDrawn = drawing;
			if (pendingLevel != null)
			{
				string level = pendingLevel;
				pendingLevel = null;
				Load(level);
			}
		}

		public static void Tap(float x, float y)
		{
			Input.mousePosition = new Vector3(x, y, 0);
			Input.held = true;
			Frame();
			Input.held = false;
			Input.released = true;
			Frame();
			Input.released = false;
		}

		public static void Key(KeyCode key)
		{
			Input.keyDown = key;
			Frame();
			Input.keyDown = KeyCode.None;
			Input.keyUp = key;
			Frame();
			Input.keyUp = KeyCode.None;
		}

		/// <summary>Runs a script's method by name, private or not; an exception is printed and
		/// the frame goes on, as Unity's console does.</summary>
		public static void Call(Component c, string name)
		{
			Type type = c.GetType();
			string key = type.FullName + "." + name;
			MethodInfo m;
			if (!methods.TryGetValue(key, out m))
			{
				for (Type t = type; m == null && t != null; t = t.BaseType)
					m = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
				methods[key] = m;
			}
			if (m == null)
				return;
			try { m.Invoke(c, null); }
			catch (TargetInvocationException e)
			{
				Exception inner = e.InnerException;
				Out.WriteLine("[exception] " + inner.GetType().Name + ": " + inner.Message + " " + (inner.StackTrace ?? "").Split('\n')[0].Trim());
			}
		}

		static MonoBehaviour[] Behaviours()
		{
			return AllObjects().SelectMany(go => go.components).OfType<MonoBehaviour>().ToArray();
		}

		static bool Live(MonoBehaviour mb)
		{
			GameObject go = mb.gameObject;
			return mb.enabled && go.activeInHierarchy && go.components.Contains(mb) && (scene.Contains(go) || kept.Contains(go));
		}
	}

	public static class Application
	{
		/// <summary>Takes effect at the end of the frame.</summary>
		public static void LoadLevel(string name)
		{
			Engine.pendingLevel = name;
		}

		public static void Quit()
		{
			Engine.QuitRequested = true;
			Engine.Out.WriteLine("[quit]");
		}

		public static void OpenURL(string url)
		{
			Engine.Out.WriteLine("[url] " + url);
		}
	}

	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		public static float timeScale = 1f;
	}

	public static class Screen
	{
		public static int width { get { return 1080; } }
		public static int height { get { return 1920; } }
	}

	public enum KeyCode
	{
		None,
		Escape,
		Home,
		S
	}

	public enum TextAnchor
	{
		UpperLeft,
		LowerCenter
	}

	public static class Input
	{
		public static Vector3 mousePosition;
		internal static bool held;
		internal static bool released;
		internal static KeyCode keyDown;
		internal static KeyCode keyUp;

		public static bool GetMouseButton(int button) { return button == 0 && held; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && released; }
		public static bool GetKeyDown(KeyCode key) { return key != KeyCode.None && keyDown == key; }
		public static bool GetKeyUp(KeyCode key) { return key != KeyCode.None && keyUp == key; }
	}

	public static class Debug
	{
		public static bool isDebugBuild { get { return true; } }
		public static void Log(object message) { Engine.Out.WriteLine(message); }
		public static void DebugBreak() { }
	}

	public static class Random
	{
		static System.Random random = new System.Random();
		public static int Range(int min, int max) { return max <= min ? min : random.Next(min, max); }
	}

	public static class Mathf
	{
		public static float Lerp(float a, float b, float t)
		{
			t = Math.Clamp(t, 0f, 1f);
			return a + (b - a) * t;
		}
	}

	public static class SystemInfo
	{
		public static int systemMemorySize { get { return (int)(GC.GetGCMemoryInfo().TotalAvailableMemoryBytes / (1024 * 1024)); } }
		public static int graphicsMemorySize { get { return 0; } }
	}

	public static class Social
	{
		public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
		{
			Engine.Out.WriteLine("[achievement] " + achievementID + " " + progress);
			if (callback != null)
				callback(true);
		}
	}

	/// <summary>Whole numbers kept as key=value lines in the file that PLAYERPREFS names
	/// (default playerprefs.txt), read when first used under that name.</summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, int> values = new Dictionary<string, int>();
		static string file;

		static Dictionary<string, int> Values()
		{
			string name = Environment.GetEnvironmentVariable("PLAYERPREFS") ?? "playerprefs.txt";
			if (name != file)
			{
				file = name;
				values = new Dictionary<string, int>();
				if (File.Exists(name))
					foreach (string line in File.ReadAllLines(name))
					{
						int eq = line.LastIndexOf('=');
						if (eq > 0)
							values[line.Substring(0, eq)] = int.Parse(line.Substring(eq + 1));
					}
			}
			return values;
		}

		public static int GetInt(string key)
		{
			int v;
			return Values().TryGetValue(key, out v) ? v : 0;
		}

		public static void SetInt(string key, int value) { Values()[key] = value; }
		public static bool HasKey(string key) { return Values().ContainsKey(key); }

		public static void Save()
		{
			File.WriteAllLines(file, Values().Select(kv => kv.Key + "=" + kv.Value));
		}
	}

	public static class Resources
	{
		/// <summary>The art is missing: a blank placeholder named by its path.</summary>
		public static Object Load(string path)
		{
			return new Texture2D(1, 1) { name = path };
		}
	}

	/// <summary>Sends a real HTTP GET and does not wait for it; http_proxy or HTTP_PROXY, read on
	/// each request, points it at a proxy.</summary>
	public class WWW
	{
		public WWW(string url)
		{
			string proxy = Environment.GetEnvironmentVariable("http_proxy") ?? Environment.GetEnvironmentVariable("HTTP_PROXY");
			HttpClientHandler handler = new HttpClientHandler();
			handler.UseProxy = !string.IsNullOrEmpty(proxy);
			if (handler.UseProxy)
				handler.Proxy = new WebProxy(proxy);
			HttpClient client = new HttpClient(handler);
			client.GetAsync(url).ContinueWith(t => client.Dispose());
		}

		public static string EscapeURL(string s)
		{
			return WebUtility.UrlEncode(s);
		}
	}

	/// <summary>Only the device's API level: android.os.Build$VERSION.SDK_INT, from the setting
	/// ANDROID_SDK_INT (default 30).</summary>
	public class AndroidJavaClass : IDisposable
	{
		readonly string className;

		public AndroidJavaClass(string className)
		{
			this.className = className;
		}

		public T GetStatic<T>(string fieldName)
		{
			if (className != "android.os.Build$VERSION" || fieldName != "SDK_INT")
				throw new NotSupportedException(className + "." + fieldName);
			return (T)(object)int.Parse(Environment.GetEnvironmentVariable("ANDROID_SDK_INT") ?? "30");
		}

		public void Dispose() { }
	}
}
