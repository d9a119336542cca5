using System;
using System.IO;
using System.Linq;
using UnityEngine;

/// <summary>
/// Each test starts the program afresh, as a new run on a new device would: empty prefs, the
/// statics a new run has, and the menu loaded from the example's scenes. Commands go through the
/// example's own command runner.
/// </summary>
public abstract class Play : IDisposable {
	readonly TextWriter console = Console.Out;
	readonly StringWriter output = new StringWriter ();

	protected Play () {
		Console.SetOut (output);
		PlayerPrefs.DeleteAll ();
		Game_Manager.isLevel_Continue = false;
		Game_Manager.cash = 100000;
		Store_Manager.plane_number = 0;
		MyAudioSettings.background = MyAudioSettings.soundEffects = 1;
		Time.timeScale = 1;
		Host.quit = false;
		Scenes.Register ();
		Host.Load (1);
		Do ("wait 0.1");
	}

	public void Dispose () {
		Console.SetOut (console);
	}

	protected static void Do (params string[] commands) {
		foreach (string command in commands) {
			Commands.Run (command);
		}
	}

	protected static void StartLevel (int level) {
		Do ("select_level_dialogue", $"level{level}_Button", "load_level", "wait 3");
	}

	// Flies level 1 at full throttle from the landing until the low-fuel alert opens.
	protected static void BurnToAlert () {
		StartLevel (1);
		Do ("throttle 1", "contact Landing", "wait 51");
	}

	protected static Menu_Manager Menu => Menu_Manager.instance;
	protected static Game_Manager Level => Game_Manager.instance;
	protected static GameObject Obj (string name) => Host.Objects.First (o => o.name == name);
	protected int Count (string line) => output.ToString ().Split ('\n').Count (l => l.Trim () == line);
	protected string[] Lines => output.ToString ().Split ('\n').Select (l => l.Trim ()).ToArray ();
}
