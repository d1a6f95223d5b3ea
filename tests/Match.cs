// Loads the example's match scene and runs frames with held input.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Match {

	// The match after its first frame; returns the local player
	public static PlayerController start (bool master = true) {
		PhotonNetwork.isMasterClient = master;
		Application.levels = new Action[] { Scenes.loader, Scenes.match };
		Application.LoadLevel(1);
		hold(1, 0, 0);
		return find<PlayerController>("Player");
	}

	public static T find<T> (string name) where T : Component { return GameObject.Find(name).GetComponent<T>(); }

	public static void hold (int frames, float horizontal, float vertical, params string[] buttons) {
		Input.axes["Horizontal"] = horizontal;
		Input.axes["Vertical"] = vertical;
		Input.buttons = new List<string>(buttons);
		Host.run(frames);
	}

	public static StringWriter log () {
		StringWriter log = new StringWriter();
		Console.SetOut(log);
		return log;
	}

	public static int count (StringWriter log, string text) { return log.ToString().Split(text).Length - 1; }
}
