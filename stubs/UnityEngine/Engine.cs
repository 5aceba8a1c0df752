// Stand-in of the Unity engine (not Unity itself): the frame loop that plays the engine's part, and
// the engine's static services that the scripts call. One engine state per process, as in the game.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
	/// <summary>
	/// The host's part: advance frames, press keys, name the build's scenes, and start afresh.
	/// </summary>
	public static class Engine
	{
		internal static readonly List<GameObject> objects = new List<GameObject> ();
		internal static readonly List<Object> destroyQueue = new List<Object> ();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine> ();
		internal static readonly List<Tuple<MonoBehaviour, string, float>> invokes = new List<Tuple<MonoBehaviour, string, float>> ();
		internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode> ();
		internal static string[] scenes = new string[0];
		static readonly HashSet<Tuple<Collider, Collider>> touching = new HashSet<Tuple<Collider, Collider>> ();
		static readonly Dictionary<Tuple<Type, string>, MethodInfo> methods = new Dictionary<Tuple<Type, string>, MethodInfo> ();

		static IEnumerable<MonoBehaviour> Scripts ()
		{
			return objects.ToList ().SelectMany (g => g.GetComponents<MonoBehaviour> ());
		}

		/// <summary>
		/// One frame of the given length: starts, Updates, due Invokes and coroutines, trigger
		/// checks, then the destroys of that frame.
		/// </summary>
		public static void Frame (float seconds = 1f / 60f)
		{
			Time.frameCount++;
			Time.deltaTime = seconds * Time.timeScale;
			Time.time += Time.deltaTime;
			List<MonoBehaviour> starting;
			while ((starting = Scripts ().Where (s => !s.started && s.isActiveAndEnabled).ToList ()).Count > 0)
				foreach (var script in starting) {
					script.started = true;
					Call (script, "Start", null);
				}
			foreach (var script in Scripts ().Where (s => s.started).ToList ())
				if (script && script.isActiveAndEnabled)
					Call (script, "Update", null);
			foreach (var due in invokes.Where (i => i.Item3 <= Time.time).ToList ()) {
				invokes.Remove (due);
				if (due.Item1 && due.Item1.gameObject.activeInHierarchy)
					Call (due.Item1, due.Item2, null);
			}
			foreach (var coroutine in coroutines.ToList ())
				if (coroutines.Contains (coroutine) && coroutine.resumeFrame <= Time.frameCount && coroutine.resumeTime <= Time.time)
					coroutine.Step ();
			CheckTriggers ();
			keysDown.Clear ();
			while (destroyQueue.Count > 0) {
				var obj = destroyQueue [0];
				destroyQueue.RemoveAt (0);
				DestroyNow (obj);
			}
		}

		/// <summary>Runs that many seconds of game, in frames of the given length.</summary>
		public static void Run (float seconds, float frame = 1f / 60f)
		{
			for (float t = 0; t < seconds - frame / 2; t += frame)
				Frame (frame);
		}

		/// <summary>The key reads as pressed down during the next frame.</summary>
		public static void PressKey (KeyCode key)
		{
			keysDown.Add (key);
		}

		/// <summary>The build's scene names in order, so that an index and its name load the same scene.</summary>
		public static void SetScenes (params string[] names)
		{
			scenes = names;
		}

		/// <summary>Drops every object and all pending work, and sets time and the application back.</summary>
		public static void Reset ()
		{
			foreach (var go in objects.ToList ())
				DestroyNow (go);
			destroyQueue.Clear ();
			coroutines.Clear ();
			invokes.Clear ();
			touching.Clear ();
			keysDown.Clear ();
			Time.time = Time.deltaTime = 0;
			Time.timeScale = 1;
			Time.frameCount = 0;
			Application.loadedLevel = 0;
			Application.openedURLs.Clear ();
			Application.quitRequested = false;
			Social.Active = null;
		}

		// Messages are found by name on the script's class and its bases, private ones included.
		internal static bool Call (MonoBehaviour script, string name, object arg)
		{
			var key = Tuple.Create (script.GetType (), name);
			if (!methods.TryGetValue (key, out MethodInfo method)) {
				for (Type t = script.GetType (); method == null && t != typeof(MonoBehaviour); t = t.BaseType)
					method = t.GetMethods (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.FirstOrDefault (m => m.Name == name && m.GetParameters ().Length <= 1);
				methods [key] = method;
			}
			if (method == null)
				return false;
			object result;
			try {
				result = method.Invoke (script, method.GetParameters ().Length == 0 ? null : new[] { arg });
			} catch (TargetInvocationException e) {
				ExceptionDispatchInfo.Capture (e.InnerException).Throw ();
				throw;
			}
			if (result is System.Collections.IEnumerator routine)
				script.StartCoroutine (routine);
			return true;
		}

		// Awake on first activation, OnEnable and OnDisable for the enabled scripts of the object
		// and its children; a deactivated object's coroutines end.
		internal static void ActiveChanged (GameObject go, bool active)
		{
			foreach (var script in go.GetComponents<MonoBehaviour> ()) {
				if (active)
					script.Wake ();
				else {
					coroutines.RemoveAll (c => c.owner == script);
					if (script.enabled && script.awake)
						Call (script, "OnDisable", null);
				}
			}
			for (int i = 0; i < go.transform.childCount; i++)
				if (go.transform.GetChild (i).gameObject.activeSelf)
					ActiveChanged (go.transform.GetChild (i).gameObject, active);
		}

		static void DestroyNow (Object obj)
		{
			if (obj.destroyed)
				return;
			if (obj is GameObject go) {
				while (go.transform.childCount > 0)
					DestroyNow (go.transform.GetChild (0).gameObject);
				foreach (var component in go.components.ToList ())
					DestroyNow (component);
				go.transform.SetParent (null, true);
				objects.Remove (go);
			} else if (obj is Component component) {
				if (component is MonoBehaviour script) {
					if (script.awake && script.isActiveAndEnabled)
						Call (script, "OnDisable", null);
					coroutines.RemoveAll (c => c.owner == script);
					invokes.RemoveAll (i => i.Item1 == script);
				}
				component.gameObject.components.Remove (component);
			}
			obj.destroyed = true;
		}

		// When the bounds of two enabled colliders on active objects begin to overlap, every script
		// of both objects gets OnTriggerEnter with the other collider; when they part, OnTriggerExit.
		static void CheckTriggers ()
		{
			var colliders = objects.Where (g => g.activeInHierarchy).SelectMany (g => g.GetComponents<Collider> ()).Where (c => c.enabled).ToList ();
			var now = new HashSet<Tuple<Collider, Collider>> ();
			for (int i = 0; i < colliders.Count; i++)
				for (int j = i + 1; j < colliders.Count; j++)
					if (colliders [i].gameObject != colliders [j].gameObject && colliders [i].bounds.Intersects (colliders [j].bounds))
						now.Add (Tuple.Create (colliders [i], colliders [j]));
			foreach (var pair in now.Where (p => !touching.Contains (p)).ToList ())
				Trigger ("OnTriggerEnter", pair);
			foreach (var pair in touching.Where (p => !now.Contains (p) && p.Item1 && p.Item2).ToList ())
				Trigger ("OnTriggerExit", pair);
			touching.Clear ();
			touching.UnionWith (now);
		}

		static void Trigger (string message, Tuple<Collider, Collider> pair)
		{
			foreach (var script in pair.Item1.gameObject.GetComponents<MonoBehaviour> ())
				Call (script, message, pair.Item2);
			foreach (var script in pair.Item2.gameObject.GetComponents<MonoBehaviour> ())
				Call (script, message, pair.Item1);
		}
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
		public static int frameCount { get; internal set; }
		public static float timeScale { get; set; } = 1;
	}

	public enum KeyCode { Escape }

	public static class Input
	{
		public static bool GetKeyDown (KeyCode key)
		{
			return Engine.keysDown.Contains (key);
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
			Console.WriteLine ("Error: " + message);
		}
	}

	/// <summary>Kept for the process.</summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, int> ints = new Dictionary<string, int> ();

		public static int GetInt (string key, int defaultValue = 0)
		{
			return ints.TryGetValue (key, out int value) ? value : defaultValue;
		}

		public static void SetInt (string key, int value)
		{
			ints [key] = value;
		}

		public static void DeleteAll ()
		{
			ints.Clear ();
		}
	}

	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

	public static class Application
	{
		public static readonly List<string> openedURLs = new List<string> ();
		public static int loadedLevel { get; internal set; }
		public static string loadedLevelName { get { return loadedLevel < Engine.scenes.Length ? Engine.scenes [loadedLevel] : string.Empty; } }
		public static bool quitRequested { get; internal set; }
		public static string productName { get; set; } = "Game";
		public static NetworkReachability internetReachability { get; set; } = NetworkReachability.NotReachable;

		// Every object that DontDestroyOnLoad does not keep goes at the end of the frame.
		public static void LoadLevel (int index)
		{
			Debug.Log ("Loading scene " + index);
			loadedLevel = index;
			foreach (var go in Engine.objects.Where (g => g.transform.parent == null && !g.keepOnLoad))
				Object.Destroy (go);
		}

		public static void LoadLevel (string name)
		{
			LoadLevel (Array.IndexOf (Engine.scenes, name));
		}

		public static void OpenURL (string url)
		{
			Debug.Log ("Open URL " + url);
			openedURLs.Add (url);
		}

		public static void Quit ()
		{
			quitRequested = true;
		}
	}

	public static class Resources
	{
		// An object named after the file, when a file of that path lies under the program's
		// Resources folder with any extension; else null.
		public static T Load<T> (string path) where T : Object
		{
			var file = Path.Combine (AppContext.BaseDirectory, "Resources", path);
			if (!Directory.Exists (Path.GetDirectoryName (file)) || !Directory.EnumerateFiles (Path.GetDirectoryName (file), Path.GetFileName (file) + ".*").Any ())
				return null;
			var found = (T)Activator.CreateInstance (typeof(T), true);
			found.name = Path.GetFileName (file);
			return found;
		}
	}
}
