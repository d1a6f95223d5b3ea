// The host's part: starts scene 0 with the given match properties and runs frames from typed input.
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

public static class Program {

	public static void Main (string[] args) {
		// With no argument the properties are empty, and MatchFlowTests shows the loader then
		// stays on scene 0 unless dummyMatch is set.
		PlayerPrefs.SetString(MatchMetaData.MATCH_PROPERTIES.ToString(), args.Length > 0 ? args[0] : "");
		// The array index is the scene number, so it must be filled before LoadLevel(0) builds the
		// loader.
		Application.levels = new Action[] { Scenes.loader, Scenes.match };
		Application.LoadLevel(0);

		// <frames> <horizontal> <vertical> [button ...]
		string line;
		while ((line = Console.ReadLine()) != null) {
			// Example: "30 0 1 Fire1" runs 30 frames with vertical 1 and Fire1 held; empty entries
			// are dropped, so doubled spaces do no harm.
			string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			int frames;
			float horizontal, vertical;
			if (words.Length < 3 || !int.TryParse(words[0], out frames)
				|| !float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out horizontal)
				|| !float.TryParse(words[2], NumberStyles.Float, CultureInfo.InvariantCulture, out vertical)) {
				Console.WriteLine("skipped, not <frames> <horizontal> <vertical> [button ...]: " + line);
				continue;
			}
			Input.axes["Horizontal"] = horizontal;
			Input.axes["Vertical"] = vertical;
			// The list is replaced on every line, so a button stays held only for that line's
			// frames, and with three words it is empty.
			Input.buttons = new List<string>(words[3..]);
			Host.run(frames);
			Console.WriteLine(describe());
		}
	}

	static string describe () {
		// Until scene 1 builds the Player, only the scene number is printed.
		GameObject player = GameObject.Find("Player");
		if (player == null)
			return "scene " + Application.loadedLevel;
		PlayerController controller = player.GetComponent<PlayerController>();
		const string save = "portero_parada_frontal_rasa";
		return "scene " + Application.loadedLevel
			+ " | player " + player.transform.position + " " + controller.playerAction + (controller.dribbling ? " dribbling" : "")
			+ " | ball " + GameObject.Find("Ball").transform.position
			+ " | keeper " + (GameObject.Find("GoalKeeper").GetComponent<Animation>().IsPlaying(save) ? save : "-")
			+ " | labels " + string.Join(", ", GUI.labels);
	}
}
