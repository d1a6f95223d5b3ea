/*
 * Serializable per-player record of identity, team, goal and own-goal counts, and connection
 * state, which starts true.
 */
using UnityEngine;

[System.Serializable]
public class PlayerRecord {
	public string id;
	public string name;
	public int goals;
	public int owngoals;
	public string team;
	public bool connected = true;	
	
	public PlayerRecord(string playerID, string playerName, string team){
		this.id = playerID;
		this.name = playerName;
		this.team = team;
	}
}
