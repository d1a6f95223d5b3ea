/*
 * Covers three flows: the loader moving on to the match scene once properties are stored, a quit
 * command written to PlayerPrefs as JSON and logged, and the name labels the match draws.
 */
using System;
using UnityEngine;
using Xunit;

public class MatchFlowTests {

	[Theory]
	[InlineData("{\"id\":7}", false, 1)]
	[InlineData("", false, 0)]
	[InlineData(null, false, 0)]
	[InlineData(null, true, 1)]
	public void loaderLoadsTheMatchOnceItsPropertiesAreStored (string properties, bool dummyMatch, int scene) {
		// PlayerPrefs is shared by every test, so values left by earlier tests are cleared first.
		PlayerPrefs.DeleteAll();
		if (properties != null)
			PlayerPrefs.SetString("MATCH_PROPERTIES", properties);
		Application.levels = new Action[] { () => new GameObject("Loader").AddComponent<LoaderController>().dummyMatch = dummyMatch, Scenes.match };
		Application.LoadLevel(0);
		Host.run(3);
		Assert.Equal(scene, Application.loadedLevel);
	}

	[Fact]
	public void quitCommandIsStoredAsJsonAndLogged () {
		var log = Match.log();
		MatchCommand.sendCommand(MatchCommand.COMMAND_QUIT);
		Assert.Equal("{\"COMMAND\":\"QUIT\"}", PlayerPrefs.GetString("MATCH_COMMAND"));
		Assert.Contains("[COMMAND] Sended: {\"COMMAND\":\"QUIT\"}", log.ToString());
	}

	// The local player and the bot are drawn no label
	[Fact]
	public void remotePlayersNameIsDrawnCutToTenCharacters () {
		Match.start();
		// The remote player's name, cut to its first ten characters, is the only label.
		Assert.Equal(new[] { "Maximilian" }, GUI.labels);
	}
}
