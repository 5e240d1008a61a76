// The host's part of Unity for this game: it makes each scene of the build list from the scripts
// it holds, starts on scene 0, and runs frames and presses buttons, keys and triggers from typed
// commands, one a line.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Host
{
	/// <summary>
	/// Every command advances the game in frames of this many seconds. For example, "wait 0.5" runs
	/// Math.Round(0.5 / 0.02) = 25 frames.
	/// </summary>
	public const float FrameLength = 0.02f;

	/// <summary>
	/// A scene's index is its position in this list, and scene 0 is loaded first.
	/// Application.LoadLevel(string) finds scenes by these names through Engine.IndexOf. Each
	/// listed type gets a new instance on every load of its scene.
	/// </summary>
	static readonly (string name, Type[] scripts)[] build = {
		("Menu", new[] { typeof (mainmenu) }),
		("carselction", new[] { typeof (CarSelecion), typeof (MoveAround), typeof (carrotation) }),
		("levelselection", new[] { typeof (levelselection) }),
		("gameplay", new[] { typeof (gameplay), typeof (controls), typeof (UI), typeof (carhit) }),
		("failcomplete", new[] { typeof (failcomplete) }),
	};

	/// <summary>
	/// Only the objects named here start active. Every other GameObject field that Make fills
	/// starts inactive.
	/// </summary>
	static readonly string[] onAtStart = { "mainmenu.loading", "gameplay.pausebtn", "gameplay.skipbtn", "gameplay.panl", "gameplay.rcccam", "controls.control" };

	/// <summary>
	/// The state is printed after boot and after each command that doesn't quit. Reading stops at
	/// end of input or once a command sets Engine.quit.
	/// </summary>
	static void Main ()
	{
		Start ();
		Report ();
		string line;
		while (!Engine.quit && (line = Console.ReadLine ()) != null) {
			Run (line);
			if (!Engine.quit)
				Report ();
		}
	}

	public static void Start ()
	{
		// Engine.Boot resets the clocks, timeScale and PlayerPrefs, then calls Make(0), so each
		// call begins a fresh game on the menu scene.
		Engine.Boot (build.Select (s => s.name).ToArray (), Make);
	}

	/// <summary>
	/// Every public GameObject field of a script gets an object named "script.field", and a public
	/// AudioClip field a clip named after the field.
	/// </summary>
	static Scene Make (int index)
	{
		// Make runs on every scene load, so no object or script instance carries over from an
		// earlier load.
		var scene = new Scene { name = build[index].name, index = index };
		if (scene.name == "carselction")
			scene.objects.Add (new GameObject ("Click", true, new AudioSource ()));
		foreach (var type in build[index].scripts) {
			var script = (MonoBehaviour) Activator.CreateInstance (type);
			scene.scripts.Add (script);
			foreach (var field in type.GetFields (BindingFlags.Public | BindingFlags.Instance)) {
				var name = type.Name + "." + field.Name;
				if (field.FieldType == typeof (GameObject)) {
					// For example, gameplay's field pausebtn becomes an active object named
					// "gameplay.pausebtn", while "gameplay.pausepanel" starts inactive.
					var obj = new GameObject (name, onAtStart.Contains (name));
					scene.objects.Add (obj);
					field.SetValue (script, obj);
				}
				// The clip takes the bare field name, so AudioSource.PlayOneShot prints "audio: "
				// followed by that field name.
				if (field.FieldType == typeof (AudioClip))
					field.SetValue (script, new AudioClip { name = field.Name });
			}
		}
		return scene;
	}

	public static void Run (string line)
	{
		// The line splits into at most two parts, the command word and the rest, and Trim drops
		// spaces around the rest. An empty line gives command "" and falls through to "unknown
		// command".
		var words = line.Split (' ', 2, StringSplitOptions.RemoveEmptyEntries);
		var command = words.Length > 0 ? words[0] : "";
		var argument = words.Length > 1 ? words[1].Trim () : "";
		if (command == "click")
			Click (argument);
		else if (command == "key" && Enum.TryParse (argument, out KeyCode key)) {
			// The key counts as down only during this one frame's Update, because Engine.Frame
			// clears it right after.
			Engine.Press (key);
			Engine.Frame (FrameLength);
		} else if (command == "hit" && argument != "") {
			// Every script with an OnTriggerEnter method receives a collider whose object carries
			// the typed tag.
			Engine.Send ("OnTriggerEnter", new Collider { gameObject = new GameObject ("trigger") { tag = argument } });
			Engine.Frame (FrameLength);
		} else if (command == "wait" && double.TryParse (argument, NumberStyles.Float, CultureInfo.InvariantCulture, out var seconds) && seconds >= 0) {
			// The time rounds to the nearest whole frame. For example, "wait 0.98" runs 49 frames.
			for (var frames = (int) Math.Round (seconds / FrameLength); frames > 0; frames--)
				Engine.Frame (FrameLength);
		} else
			Console.WriteLine ("unknown command: " + line);
	}

	static void Click (string button)
	{
		// A button is written as "script.method", for example "mainmenu.play". Any other number of
		// dots matches no script, so it is reported.
		var parts = button.Split ('.');
		var script = Engine.scene.scripts.FirstOrDefault (s => parts.Length == 2 && s.GetType ().Name == parts[0]);
		// Only a public, parameterless instance method counts as a button.
		var method = script?.GetType ().GetMethod (parts[1], BindingFlags.Public | BindingFlags.Instance, Type.EmptyTypes);
		if (method == null) {
			Console.WriteLine ("no button " + button + " in " + Engine.scene.name);
			return;
		}
		method.Invoke (script, null);
		// The frame after the call lets a scene load requested by the method take effect before
		// the next command.
		Engine.Frame (FrameLength);
	}

	public static void Report ()
	{
		// The first line shows the scene, time scale and both steering flags. The second lists the
		// active objects in scene order. Then one line appears per script whose rotation is not
		// all zero, for example "  rotation carrotation: (0, 0, 350)".
		var settings = RCC_Settings.Instance;
		Console.WriteLine ("[" + Engine.scene.name + "] timeScale " + Time.timeScale.ToString (CultureInfo.InvariantCulture)
			+ ", accelerometer " + settings.useAccelerometerForSteering + ", wheel " + settings.useSteeringWheelForSteering);
		Console.WriteLine ("  active: " + string.Join (", ", Engine.scene.objects.Where (o => o.activeInHierarchy).Select (o => o.name)));
		foreach (var script in Engine.scene.scripts.Where (s => s.transform.x != 0 || s.transform.y != 0 || s.transform.z != 0))
			Console.WriteLine (FormattableString.Invariant ($"  rotation {script.GetType ().Name}: ({script.transform.x:0.##}, {script.transform.y:0.##}, {script.transform.z:0.##})"));
	}
}
