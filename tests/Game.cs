// Plays the game through the example's console, as a player would, and reads the scene it made.
using System;
using System.IO;
using UnityEngine;

[assembly: Xunit.CollectionBehavior (DisableTestParallelization = true)]

public static class Game {

	// a fresh player, in the given scene at the given level
	public static string Load (string scene, int level = 0) {
		Scenes.Register ();
		PlayerPrefs.DeleteAll ();
		Time.timeScale = 1;
		Player.quit = false;
		MyGameConstants.currentLevel = level;
		return Run ("load " + scene);
	}

	// runs the console's commands and returns what they printed
	public static string Run (params string[] lines) {
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter ();
		Console.SetOut (output);
		try {
			foreach (string line in lines)
				Program.Execute (line);
		} finally {
			Console.SetOut (console);
		}
		return output.ToString ();
	}

	public static T Find<T> () where T : Component {
		return (T)UnityEngine.Object.FindObjectsOfType (typeof (T), true) [0];
	}
}
