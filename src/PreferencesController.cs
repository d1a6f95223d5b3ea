/*
 * Passes each message straight to Debug.Log and keeps no state.
 */
using UnityEngine;

public class PreferencesController {

	public static void log(string message){
		Debug.Log(message);
	}
}
