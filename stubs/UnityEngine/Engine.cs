// Stand-in for the Unity engine's player loop, which is not here: frames in real time, the scripts'
// messages found by reflection, coroutines, level loads through a loader the host registers, and the
// input state the host sets for a frame.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine.SceneManagement
{
	// Builds the scene at a build index: the host registers one, as a player holds the built scenes.
	public delegate void SceneLoader (int buildIndex);
}

namespace UnityEngine
{
	public static class Engine
	{
		public static List<GameObject> objects = new List<GameObject> ();
		public static SceneLoader sceneLoader;
		internal static List<Coroutine> coroutines = new List<Coroutine> ();
		internal static List<KeyValuePair<int, bool>> loads = new List<KeyValuePair<int, bool>> ();
		static Stopwatch clock = Stopwatch.StartNew ();
		static double lastFrame;

		// A new run: no objects, nothing pending, time running.
		public static void Reset ()
		{
			foreach (GameObject g in objects.ToArray ())
				Object.Destroy (g);
			coroutines.Clear ();
			loads.Clear ();
			Time.timeScale = 1f;
			Input.held.Clear ();
			Input.down.Clear ();
			Input.touches = new Touch[0];
		}

		public static List<MonoBehaviour> Scripts ()
		{
			List<MonoBehaviour> scripts = new List<MonoBehaviour> ();
			foreach (GameObject g in objects)
				scripts.AddRange (g.GetComponents<MonoBehaviour> ());
			return scripts;
		}

		// Calls a method of that name, private ones too, as the engine sends its messages; an exception
		// is logged and the frame goes on, as in Unity.
		public static object Call (object target, string method, params object[] args)
		{
			MethodInfo m = target.GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			try {
				return m == null ? null : m.Invoke (target, args);
			} catch (TargetInvocationException e) {
				Debug.LogError (e.InnerException);
				return null;
			}
		}

		public static void Frame ()
		{
			double now = clock.Elapsed.TotalSeconds;
			Time.deltaTime = (float)Math.Min (now - lastFrame, 1.0 / 3) * Time.timeScale;
			Time.time += Time.deltaTime;
			lastFrame = now;

			List<MonoBehaviour> scripts = Scripts ();
			foreach (MonoBehaviour s in scripts)
				if (s && s.enabled && !s.started) {
					s.started = true;
					Call (s, "Start");
				}
			Send (scripts, "Update");
			if (Time.timeScale > 0) {
				Send (scripts, "FixedUpdate");
				Physics2D.Step ();
			}
			foreach (Coroutine c in coroutines.ToArray ())
				if (!c.Step ())
					coroutines.Remove (c);
			Send (scripts, "OnGUI");

			KeyValuePair<int, bool>[] pending = loads.ToArray ();
			loads.Clear ();
			foreach (KeyValuePair<int, bool> load in pending) {
				if (!load.Value)
					foreach (GameObject g in objects.ToArray ())
						if (!g.kept && g.transform.parent == null)
							Object.Destroy (g);
				Console.WriteLine ("level {0} {1}", load.Key, load.Value ? "added" : "loaded");
				sceneLoader (load.Key);
			}
		}

		static void Send (List<MonoBehaviour> scripts, string message)
		{
			foreach (MonoBehaviour s in scripts)
				if (s && s.enabled)
					Call (s, message);
		}
	}

	public static class Application
	{
		public static void LoadLevel (int index)
		{
			Engine.loads.Add (new KeyValuePair<int, bool> (index, false));
		}

		public static void LoadLevelAdditive (int index)
		{
			Engine.loads.Add (new KeyValuePair<int, bool> (index, true));
		}
	}

	public static class Time
	{
		public static float timeScale = 1f;
		public static float deltaTime;
		public static float time;

		public static float smoothDeltaTime { get { return deltaTime; } }
	}

	public enum KeyCode { Escape }

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public TouchPhase phase;
		public Vector2 position;
	}

	// Holds what the host sets for a frame: keys held, keys gone down this frame, touches.
	public static class Input
	{
		public static bool multiTouchEnabled = true;
		public static List<string> held = new List<string> ();
		public static List<string> down = new List<string> ();
		public static Touch[] touches = new Touch[0];

		public static int touchCount { get { return touches.Length; } }

		public static bool GetKey (string name)
		{
			return held.Contains (name);
		}

		public static bool GetKeyDown (KeyCode key)
		{
			return down.Contains (key.ToString ().ToLower ());
		}
	}

	public static class Debug
	{
		public static void Log (object message)
		{
			Console.WriteLine (message);
		}

		public static void LogError (object message)
		{
			Console.WriteLine ("error: " + message);
		}
	}

	public static class Screen
	{
		public static int width = 1280;
		public static int height = 720;
	}

	public static class PlayerPrefs
	{
		public static void Save ()
		{
		}
	}
}
