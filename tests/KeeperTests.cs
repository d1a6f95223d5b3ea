/*
 * Checks that the goalkeeper saves once when the ball crosses its sensor, that a keeper copy on a
 * client that is not the master follows the action and position read from a stream the master
 * wrote, and that only the master client keeps the remote player's scripts disabled.
 */
using UnityEngine;
using Xunit;

public class KeeperTests {

	[Fact]
	public void ballEnteringTheSensorMakesTheKeeperSaveOnce () {
		Match.start();
		var log = Match.log();
		Transform ball = GameObject.Find("Ball").transform;
		Match.find<Rigidbody>("Ball").velocity = new Vector3(0, 0, 300);
		// 50 units short of the sensor, moving 300 per second, the ball covers 100 units in 20
		// frames at the 60 frames a second these tests assume, so it passes through the 20-deep
		// trigger.
		ball.position = new Vector3(0, 0, 450);
		Match.hold(20, 0, 0);
		Assert.True(Match.find<Animation>("GoalKeeper").IsPlaying("portero_parada_frontal_rasa"));
		// Through the sensor again
		ball.position = new Vector3(0, 0, 450);
		Match.hold(20, 0, 0);
		Assert.Equal(1, Match.count(log, "JUMP COLLISION"));
		Assert.Equal(1, Match.count(log, "[SOUND] cheers_"));
	}

	[Fact]
	public void remoteKeeperFollowsWhatTheMasterSends () {
		Match.start();
		GameObject keeper = GameObject.Find("GoalKeeper");
		keeper.GetComponent<GoalKeeperController>().setAction(GoalKeeperAction.GOALKEEPER_FRONTAL_LOW_SAVE);
		keeper.transform.position = new Vector3(50, 0, 600);
		Match.hold(1, 0, 0);
		// The stream holds the master keeper's save action and its x of 50.
		PhotonStream stream = new PhotonStream { isWriting = true };
		keeper.SendMessage("OnPhotonSerializeView", stream, new PhotonMessageInfo());

		Match.start(false);
		GameObject copy = GameObject.Find("GoalKeeper");
		Assert.False(copy.GetComponent<GoalKeeperController>().enabled);
		copy.GetComponent<PhotonView>().isMine = false;
		stream.isWriting = false;
		copy.SendMessage("OnPhotonSerializeView", stream, new PhotonMessageInfo());
		Match.hold(30, 0, 0);
		Assert.True(copy.GetComponent<Animation>().IsPlaying("portero_parada_frontal_rasa"));
		// After 30 frames the copy has moved toward the sent x of 50 without necessarily reaching
		// it.
		Assert.InRange(copy.transform.position.x, 40, 50);
	}

	[Theory]
	[InlineData(true)]
	[InlineData(false)]
	public void masterClientKeepsTheRemotePlayersScriptsDisabled (bool master) {
		Match.start(master);
		Assert.Equal(!master, Match.find<PlayerController>("Teammate").enabled);
		Assert.Equal(!master, Match.find<NetworkCharacter>("Teammate").enabled);
	}
}
