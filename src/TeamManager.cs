/*
 * On Start, each listed player's PlayerController is pointed at this team, so every entry needs
 * that component.
 */
using UnityEngine;

public class TeamManager : MonoBehaviour {

	public GameObject[] players;

	// Use this for initialization
	void Start () {
		foreach (GameObject player in players) {
			player.GetComponent<PlayerController>().team = this;
		}
	}
}
