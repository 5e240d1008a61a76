// Stand-in for the Unity engine: only the members the game's scripts call, run in memory by a plain
// frame loop (Engine) that a host program starts and steps. It draws, plays and simulates nothing.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine.UI {}
namespace UnityEngine.SceneManagement {}

namespace UnityEngine
{
	/// <summary>
	/// What a scene file holds: its objects and the scripts on them.
	/// </summary>
	public class Scene
	{
		public string name;
		public int index;
		public List<GameObject> objects = new List<GameObject> ();
		public List<MonoBehaviour> scripts = new List<MonoBehaviour> ();
	}

	/// <summary>
	/// The engine's frame loop. A scene load runs Awake then Start on each script; a frame runs
	/// Update on each, then the due Invokes and coroutines, then a pending scene load.
	/// </summary>
	public static class Engine
	{
		internal const BindingFlags Any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DoNotWrapExceptions;
		const double Slack = 1e-6;
		static string[] buildNames;
		static Func<int, Scene> makeScene;
		public static Scene scene;
		public static bool quit;
		internal static double realtime, time;
		internal static int pending;
		internal static KeyCode? down;
		internal static List<(MonoBehaviour script, string method, double due)> invokes = new List<(MonoBehaviour, string, double)> ();
		internal static List<(IEnumerator routine, double until)> routines = new List<(IEnumerator, double)> ();

		/// <summary>
		/// Starts the game as a new process would: clocks at 0, no saved prefs, scene 0 loaded.
		/// </summary>
		public static void Boot (string[] names, Func<int, Scene> make)
		{
			buildNames = names;
			makeScene = make;
			realtime = time = 0;
			Time.timeScale = 1;
			quit = false;
			down = null;
			PlayerPrefs.ints.Clear ();
			PlayerPrefs.strings.Clear ();
			Load (0);
		}

		internal static int IndexOf (string name)
		{
			return Array.IndexOf (buildNames, name);
		}

		static void Load (int index)
		{
			pending = -1;
			invokes.Clear ();
			routines.Clear ();
			scene = makeScene (index);
			Send ("Awake");
			Send ("Start");
		}

		/// <summary>
		/// Calls the method of that name, public or not, on each script of the scene that has it.
		/// </summary>
		public static void Send (string message, params object[] args)
		{
			foreach (var script in scene.scripts)
				script.GetType ().GetMethod (message, Any)?.Invoke (script, args);
		}

		public static void Press (KeyCode key)
		{
			down = key;
		}

		public static void Frame (float seconds)
		{
			realtime += seconds;
			Time.deltaTime = seconds * Time.timeScale;
			time += Time.deltaTime;
			Send ("Update");
			down = null;
			foreach (var call in invokes.Where (c => c.due <= time + Slack).ToList ()) {
				invokes.Remove (call);
				call.script.GetType ().GetMethod (call.method, Any).Invoke (call.script, null);
			}
			foreach (var waiting in routines.Where (r => r.until <= realtime + Slack).ToList ()) {
				routines.Remove (waiting);
				Step (waiting.routine);
			}
			if (pending >= 0)
				Load (pending);
		}

		/// <summary>
		/// Runs a coroutine up to its next yield; a WaitForSecondsRealtime holds it on unscaled time.
		/// </summary>
		internal static void Step (IEnumerator routine)
		{
			if (routine.MoveNext ())
				routines.Add ((routine, realtime + ((routine.Current as WaitForSecondsRealtime)?.seconds ?? 0)));
		}
	}

	public class MonoBehaviour
	{
		public Transform transform = new Transform ();

		public static void print (object message)
		{
			Console.WriteLine (message);
		}

		public void Invoke (string methodName, float time)
		{
			Engine.invokes.Add ((this, methodName, Engine.time + time));
		}

		public void StartCoroutine (string methodName)
		{
			Engine.Step ((IEnumerator) GetType ().GetMethod (methodName, Engine.Any).Invoke (this, null));
		}
	}

	/// <summary>
	/// Euler angles in degrees, each kept in 0..360.
	/// </summary>
	public class Transform
	{
		public float x, y, z;

		public void Rotate (float xAngle, float yAngle, float zAngle)
		{
			x = ((x + xAngle) % 360 + 360) % 360;
			y = ((y + yAngle) % 360 + 360) % 360;
			z = ((z + zAngle) % 360 + 360) % 360;
		}
	}

	public class GameObject
	{
		public string name;
		public string tag;
		bool active;
		object[] components;

		public GameObject (string name, bool active = true, params object[] components)
		{
			this.name = name;
			this.active = active;
			this.components = components;
		}

		public bool activeInHierarchy => active;

		public void SetActive (bool value)
		{
			active = value;
		}

		public T GetComponent<T> ()
		{
			return components.OfType<T> ().FirstOrDefault ();
		}

		public static GameObject Find (string name)
		{
			return Engine.scene.objects.Find (o => o.name == name);
		}
	}

	public class Collider
	{
		public GameObject gameObject;
	}

	public class AudioClip
	{
		public string name;
	}

	public class AudioSource
	{
		public void PlayOneShot (AudioClip clip)
		{
			Console.WriteLine ("audio: " + clip.name);
		}
	}

	/// <summary>
	/// A scene load takes effect after the current frame.
	/// </summary>
	public static class Application
	{
		public static int loadedLevel => Engine.scene.index;

		public static void LoadLevel (int index)
		{
			Engine.pending = index;
		}

		public static void LoadLevel (string name)
		{
			Engine.pending = Engine.IndexOf (name);
		}

		public static void Quit ()
		{
			Console.WriteLine ("quit");
			Engine.quit = true;
		}

		public static void OpenURL (string url)
		{
			Console.WriteLine ("url: " + url);
		}
	}

	public static class Time
	{
		public static float timeScale = 1;
		public static float deltaTime;
	}

	public enum KeyCode { Escape }

	public static class Input
	{
		public static bool GetKeyDown (KeyCode key)
		{
			return Engine.down == key;
		}
	}

	/// <summary>
	/// Kept in memory for the run of the process; a missing int reads 0, a missing string "".
	/// </summary>
	public static class PlayerPrefs
	{
		internal static Dictionary<string, int> ints = new Dictionary<string, int> ();
		internal static Dictionary<string, string> strings = new Dictionary<string, string> ();

		public static void SetInt (string key, int value)
		{
			ints[key] = value;
		}

		public static int GetInt (string key)
		{
			return ints.GetValueOrDefault (key);
		}

		public static void SetString (string key, string value)
		{
			strings[key] = value;
		}

		public static string GetString (string key)
		{
			return strings.GetValueOrDefault (key, "");
		}
	}

	public class WaitForSecondsRealtime
	{
		public float seconds;

		public WaitForSecondsRealtime (float seconds)
		{
			this.seconds = seconds;
		}
	}
}
