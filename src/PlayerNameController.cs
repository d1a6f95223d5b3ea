using UnityEngine;

public class PlayerNameController : MonoBehaviour {

	public GameObject playerObj;
	public Vector3 position2D;
	public float labelLeft;
	public float labelTop;

	// Use this for initialization
	void Start () {
	
	}
	
	void OnGUI(){
		if (MatchController.instance.status == MatchStatus.MATCH_PLAYING){
			if (GameController.instance.status == GameStatus.GAME_PLAYING){
				if (GetComponent<PlayerController>().type == PlayerType.TYPE_REMOTE_CONTROLLED){

					//You can use some styles the native ones or personal created ones 
					GUI.skin.label.fontSize = 20;
					GUI.skin.label.fontStyle = FontStyle.Bold;

					//Just create a Label with a rectangle which locates it  
					string playerName = GetComponent<PlayerController>().playerName;
					// Names longer than ten characters are cut to keep the label short.
					if (playerName.Length > 10){
						playerName = playerName.Substring (0, 10);
					}
					// GUI y runs downward but screen points run upward, hence the flip. The label
					// shifts left 4 px per character, so a 10-character name moves 40 px.
					GUI.Label (new Rect (position2D.x + labelLeft - playerName.Length*4, Screen.height - position2D.y + labelTop, 160, 45), playerName);
				}
			}
		}
	}

	// Update is called once per frame
	void Update () {
		// OnGUI reads this position, which is refreshed every frame.
		this.position2D = Camera.main.WorldToScreenPoint(this.playerObj.transform.position);
	}
}
