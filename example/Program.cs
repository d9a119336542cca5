// The host's part: Unity would load the game's scripts into scenes and run them. This console
// program builds the scenes, loads the menu and runs frames at 30 a second as typed commands say.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Program {
	public static void Main () {
		Scenes.Register ();
		Host.Load (1);
		string line;
		while (!Host.quit && (line = Console.ReadLine ()) != null && line.Trim () != "quit") {
			Commands.Run (line);
		}
	}
}

public static class Commands {
	public const float frame = 1f / 30;

	public static void Run (string line) {
		string[] words = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) {
			return;
		}
		string arg = words.Length > 1 ? words [1] : null;
		try {
			switch (words [0]) {
			case "back":
				Host.PressKey (KeyCode.Escape);
				Host.Frame (frame);
				break;
			case "wait":
				for (int i = (int)Math.Round (float.Parse (arg, CultureInfo.InvariantCulture) / frame); i > 0 && !Host.quit; i--) {
					Host.Frame (frame);
				}
				break;
			case "throttle":
				Level ().throtle_Slider.GetComponent<Slider> ().value = float.Parse (arg, CultureInfo.InvariantCulture);
				break;
			case "contact":
				// The aircraft touches an object with that tag, as the physics engine would report it.
				var other = new GameObject (arg) { tag = arg };
				Level ().player.SendMessage ("OnCollisionEnter", new Collision (other), SendMessageOptions.DontRequireReceiver);
				break;
			case "show":
				Show ();
				break;
			default:
				Tap (words [0], arg);
				break;
			}
		} catch (Exception e) when (e is FormatException or ArgumentNullException or InvalidOperationException) {
			Console.WriteLine ($"cannot do '{line}': {e.Message}");
		}
	}

	static Game_Manager Level () {
		return Host.Objects.Select (o => o.GetComponent<Game_Manager> ()).FirstOrDefault (g => g != null)
			?? throw new InvalidOperationException ("no level is loaded");
	}

	// Taps the button wired to the public method of the loaded scene's manager.
	static void Tap (string name, string arg) {
		MonoBehaviour manager = Host.Objects.Select (o => (MonoBehaviour)o.GetComponent<Menu_Manager> () ?? o.GetComponent<Game_Manager> ())
			.First (m => m != null);
		MethodInfo method = manager.GetType ().GetMethod (name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
		if (method == null) {
			Console.WriteLine ($"unknown command or method: {name}");
			return;
		}
		object[] args = method.GetParameters ().Select (p => p.ParameterType == typeof (bool) ? (object)bool.Parse (arg) : int.Parse (arg)).ToArray ();
		method.Invoke (manager, BindingFlags.DoNotWrapExceptions, null, args, null);
	}

	static void Show () {
		Console.WriteLine ($"scene {Application.loadedLevel}, time scale {Time.timeScale.ToString (CultureInfo.InvariantCulture)}");
		foreach (GameObject o in Host.Objects.Where (o => o.activeInHierarchy)) {
			string shown = "  " + o.name;
			Text text = o.GetComponent<Text> ();
			if (text && text.enabled && text.text != "") {
				shown += $" \"{text.text}\"";
			}
			if (!o.transform.eulerAngles.Equals (Vector3.zero)) {
				shown += " rotation " + o.transform.eulerAngles;
			}
			Console.WriteLine (shown);
		}
	}
}
