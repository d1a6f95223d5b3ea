/*
 * Sends a match command by serializing its name to JSON and storing it in PlayerPrefs under the
 * MATCH_COMMAND key.
 */
using UnityEngine;
using LitJson;

public class MatchCommand : MonoBehaviour {

	public static string COMMAND_QUIT = "QUIT";

	public static void sendCommand(string commandName){
		CommandProperties command = new CommandProperties (commandName);
		string pref = JsonMapper.ToJson(command);
		PlayerPrefs.SetString(MatchMetaData.MATCH_COMMAND.ToString(), pref);
		PlayerPrefs.Save();

		PreferencesController.log("[COMMAND] Sended: " + pref);

	}
}

public class CommandProperties{
	/// <summary>
	/// JsonMapper uses this field name as the JSON key.
	/// </summary>
	public string COMMAND;

	public CommandProperties(string commandName){
		this.COMMAND = commandName;
	}
}
