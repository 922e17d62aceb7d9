// Stand-in for the Unity engine's player: the frame loop, level loading, saved preferences, input,
// the clock and the device calls (URLs, the Android bridge to the notification plugin). The host
// hands Engine.Start its levels and then drives frames, taps and keys.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public const double Step = 0.02;
		public static double Now { get; private set; }
		public static bool Quitted { get; private set; }
		public static IEnumerable<GameObject> Objects => objects;

		internal class Call
		{
			public MonoBehaviour Target;
			public string Method;
			public double At;
			public float Every;
		}
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Call> calls = new List<Call>();
		internal static int? pendingLevel;
		internal static bool quitting;
		internal static KeyCode? keyDown;
		static Action[] levels;

		// Reads the saved preferences and loads level 0.
		public static void Start(Action[] builds)
		{
			levels = builds;
			Now = 0;
			Quitted = quitting = false;
			objects.Clear();
			calls.Clear();
			PlayerPrefs.Load();
			pendingLevel = 0;
			Settle();
		}

		public static void Frame()
		{
			Time.deltaTime = (float)Step;
			Now += Step;
			foreach (var behaviour in Behaviours())
				if (behaviour.gameObject.activeInHierarchy) Send(behaviour, "Update");
			for (var due = Due(); due != null; due = Due())
			{
				if (due.Every > 0) due.At += due.Every;
				else calls.Remove(due);
				Send(due.Target, due.Method);
			}
			keyDown = null;
			Settle();
		}

		public static void Run(double seconds)
		{
			for (var frames = (int)Math.Round(seconds / Step); frames > 0 && !Quitted; frames--) Frame();
		}

		// A button that calls the scene's public method of that name.
		public static void Tap(string method)
		{
			var target = Behaviours().FirstOrDefault(b => b.GetType().GetMethod(method, BindingFlags.Public | BindingFlags.Instance, Type.EmptyTypes) != null);
			if (target == null) Console.WriteLine("no button calls " + method + " in this scene");
			else Send(target, method);
			Settle();
		}

		// The key holds for the one frame that follows.
		public static void Press(KeyCode key)
		{
			keyDown = key;
			Frame();
		}

		public static void Quit()
		{
			Application.Quit();
			Settle();
		}

		static Call Due() => calls.Where(c => c.At <= Now + 1e-6).OrderBy(c => c.At).FirstOrDefault();

		static List<MonoBehaviour> Behaviours() => objects.Where(g => g.activeInHierarchy).SelectMany(g => g.Components).OfType<MonoBehaviour>().Where(b => b.enabled).ToList();

		// Calls the message even when it is private; an exception is printed and play goes on.
		static void Send(MonoBehaviour target, string message)
		{
			var method = target.GetType().GetMethod(message, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, Type.EmptyTypes);
			try
			{
				method?.Invoke(target, null);
			}
			catch (TargetInvocationException e)
			{
				Console.WriteLine(e.InnerException.GetType().Name + ": " + e.InnerException.Message + " (" + target.GetType().Name + "." + message + ")");
			}
		}

		// Carries out a quit or a level load asked for by the frame or tap that has just ended.
		static void Settle()
		{
			if (quitting)
			{
				Unload();
				Quitted = true;
				Console.WriteLine("the game quits");
				return;
			}
			while (pendingLevel is int level)
			{
				pendingLevel = null;
				if (level < 0 || level >= levels.Length)
				{
					Console.WriteLine("level " + level + " is not in this build; the scene stays");
					continue;
				}
				Unload();
				Console.WriteLine("loading level " + level);
				levels[level]();
				foreach (var behaviour in Behaviours()) Send(behaviour, "OnEnable");
			}
		}

		static void Unload()
		{
			foreach (var behaviour in Behaviours()) Send(behaviour, "OnDisable");
			objects.Clear();
			calls.Clear();
		}
	}

	public static class Application
	{
		public static void OpenURL(string url) => Console.WriteLine("open URL: " + url);
		public static void LoadLevel(int index) => Engine.pendingLevel = index;
		public static void Quit() => Engine.quitting = true;
	}

	// Saved in a plain key=value file in the current folder, read at each start.
	public static class PlayerPrefs
	{
		public const string File = "playerprefs.txt";
		static readonly Dictionary<string, string> keys = new Dictionary<string, string>();

		public static int GetInt(string key) => int.TryParse(GetString(key), out var value) ? value : 0;
		public static void SetInt(string key, int value) => keys[key] = value.ToString();
		public static string GetString(string key) => keys.TryGetValue(key, out var value) ? value : "";
		public static void SetString(string key, string value) => keys[key] = value;
		public static void Save() => System.IO.File.WriteAllLines(File, keys.Select(k => k.Key + "=" + k.Value));

		internal static void Load()
		{
			keys.Clear();
			if (!System.IO.File.Exists(File)) return;
			foreach (var line in System.IO.File.ReadAllLines(File).Where(l => l.Contains('=')))
				keys[line.Substring(0, line.IndexOf('=')).Trim()] = line.Substring(line.IndexOf('=') + 1).Trim();
		}
	}

	public enum KeyCode { Escape = 27 }

	public static class Input
	{
		public static bool GetKeyDown(KeyCode key) => Engine.keyDown == key;
	}

	public static class Time
	{
		public static float deltaTime;
		public static float timeScale = 1;
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
	}

	public class WWW
	{
		public static string EscapeURL(string s) => WebUtility.UrlEncode(s);
	}

	// Stands in for the Android Java bridge and the notification plugin behind it: prints the call.
	public class AndroidJavaObject
	{
		readonly string className;
		public AndroidJavaObject(string className, params object[] args) => this.className = className;
		public void CallStatic(string methodName, params object[] args) => Console.WriteLine("notification: " + className + "." + methodName + "(" + string.Join(", ", args) + ")");
	}
}
