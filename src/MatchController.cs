/*
 * Holds the match status; Awake makes the latest instance the static one.
 */
using UnityEngine;

public class MatchController : MonoBehaviour {

	public static MatchController instance;

	public MatchStatus status;

	void Awake () {
		instance = this;
	}
}
