using UnityEngine;

public class GoalKeeperSensor : MonoBehaviour {

	public GoalKeeperAction actionToPerform;
	public GoalKeeperController goalKeeper;

	// Use this for initialization
	void Start () {
	
	}

	void OnTriggerEnter(Collider collider){
		if (collider.gameObject.tag == "Ball"){
			// Making the collider solid stops later trigger entries, so each sensor sets the
			// keeper's action only on the first ball contact.
			GetComponent<BoxCollider> ().isTrigger = false;
			Debug.Log("JUMP COLLISION");
			this.goalKeeper.setAction(this.actionToPerform);
		}
	}
	// Update is called once per frame
	void Update () {
	
	}
}
