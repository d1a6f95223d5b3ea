using UnityEngine;

public class GoalKeeperController : MonoBehaviour {

	// The clip of each GoalKeeperAction, in the enum's order
	private static string[] ACTION_ANIMATIONS = {"portero_parada_frontal_rasa"};

	public void setAction(GoalKeeperAction action){
		GetComponent<Animation>().CrossFade(ACTION_ANIMATIONS[(int)action]);
		// NetworkGoalKeeper cheers as the save starts
		GetComponent<NetworkGoalKeeper>().status = GoalKeeperStatus.GOALKEEPER_CATCHINGBALL;
	}
}
