using UnityEngine;

public class BallController : MonoBehaviour {

	// How far in front of its owner the owned ball stays
	private const float BALL_DRIBBLING_DISTANCE = 25f;

	public GameObject playerOwner;

	void OnTriggerEnter(Collider collider){
		// A player touching the free ball takes it
		PlayerController player = collider.GetComponent<PlayerController>();
		if (playerOwner == null && player != null){
			playerOwner = collider.gameObject;
			GetComponent<Rigidbody>().velocity = Vector3.zero;
			player.setDribbling(true);
		}
	}

	// Update is called once per frame
	void Update () {
		if (playerOwner != null){
			transform.position = playerOwner.transform.position + playerOwner.transform.forward * BALL_DRIBBLING_DISTANCE;
		}
	}

	// Kicks the ball along its owner's facing and frees it; with no owner it does nothing
	public void shoot(float force){
		if (playerOwner == null)
			return;
		GetComponent<Rigidbody>().AddForce(playerOwner.transform.forward * force);
		playerOwner = null;
	}
}
