using UnityEngine;

// Plays a TYPE_BOT player; PlayerController enables it
public class BotController : MonoBehaviour {

	private const float BOT_RUNNING_SPEED = 200f;
	private const float BOT_REACH = 30f;

	// Update is called once per frame
	void Update () {
		if (MatchController.instance.status != MatchStatus.MATCH_PLAYING)
			return;

		PlayerController player = GetComponent<PlayerController>();
		Vector3 ball = GameObject.FindGameObjectWithTag("Ball").transform.position;
		ball.y = transform.position.y;

		// Stands once the ball is within reach
		if ((ball - transform.position).magnitude < BOT_REACH){
			player.playerAction = PlayerAction.PLAYER_IDLE;
			return;
		}

		transform.LookAt(ball);
		GetComponent<CharacterController>().Move(transform.forward * BOT_RUNNING_SPEED * Time.deltaTime);
		player.playerAction = PlayerAction.PLAYER_RUNNING;
	}
}
