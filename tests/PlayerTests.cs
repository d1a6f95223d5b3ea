/*
 * Drives the local player and the bot through running, picking up the ball, shooting, passing and
 * returning to kickoff, asserting positions and velocities worked out from frame counts at 60
 * frames a second.
 */
using UnityEngine;
using Xunit;

public class PlayerTests {

	[Theory]
	[InlineData(false, 200)]
	[InlineData(true, 140)]
	public void playerRunsAlongTheGameManagersAxes (bool dribbling, float speed) {
		PlayerController player = Match.start();
		// Its forward is +x
		GameObject.Find("GameManager").transform.rotation = Quaternion.LookRotation(new Vector3(1, 0, 0));
		if (dribbling)
			Match.find<BallController>("Ball").playerOwner = player.gameObject;
		player.dribbling = dribbling;
		Match.hold(60, 0, 1);
		Assert.Equal(speed, player.transform.position.x, 1);
		Assert.Equal(0, player.transform.position.z, 1);
		Assert.True(player.playerAnimation.IsPlaying("corriendo"));
		Assert.True(player.playerIndicator.activeSelf);
	}

	[Fact]
	public void touchingTheFreeBallGivesPossessionUntilItIsLost () {
		PlayerController player = Match.start();
		BallController ball = Match.find<BallController>("Ball");
		// Running up the z axis, the player reaches the ball at z 100 within 30 frames and then
		// carries it 25 units ahead.
		Match.hold(30, 0, 1);
		Assert.Same(player.gameObject, ball.playerOwner);
		Assert.True(player.dribbling);
		Assert.Equal(25, ball.transform.position.z - player.transform.position.z, 1);
		// Once the owner is cleared, dribbling turns off within a single frame.
		ball.playerOwner = null;
		Match.hold(1, 0, 1);
		Assert.False(player.dribbling);
	}

	[Fact]
	public void releasedShotKicksTheBallAlongTheFacingPast23Percent () {
		PlayerController player = Match.start();
		Match.hold(30, 0, 1);
		// Fire1 is held for 10 frames and then released; 14 frames later the kick animation is
		// playing and the ball is still owned.
		Match.hold(10, 0, 0, "Fire1");
		Match.hold(14, 0, 0);
		Assert.True(player.playerAnimation.IsPlaying("tiro"));
		Assert.NotNull(Match.find<BallController>("Ball").playerOwner);
		Match.hold(6, 0, 0);
		// Charged to 0.5 + 10 x 0.9 / 60, one shot for one release
		Vector3 velocity = Match.find<Rigidbody>("Ball").velocity;
		// 0.65 × 30000 / 60 = 325 along z, the player's facing.
		Assert.Equal(0.65 * 30000 / 60, velocity.z, 1);
		Assert.Equal(0, velocity.x, 1);
		// After the shot the charge is back at zero.
		Assert.Equal(0, GameController.instance.shootInput);
	}

	[Fact]
	public void passGoesToTheTeammateNearestTheFacing () {
		PlayerController player = Match.start();
		// The bot stands straight ahead, further off than the teammate on the left
		GameObject bot = GameObject.Find("Bot");
		// With its BotController off, the bot stays straight ahead at z 400.
		bot.GetComponent<BotController>().enabled = false;
		bot.transform.position = new Vector3(0, 0, 400);
		Match.hold(30, 0, 1);
		Match.hold(1, 0, 0, "Fire2");
		Assert.True(player.playerPassArrow.gameObject.activeSelf);
		Match.hold(20, 0, 0);
		Vector3 velocity = Match.find<Rigidbody>("Ball").velocity;
		// A velocity of half the z gap with no x shows the ball sent to the bot, not to the
		// teammate off to the left.
		Assert.Equal((400 - player.transform.position.z) * 30 / 60, velocity.z, 1);
		Assert.Equal(0, velocity.x, 1);
	}

	[Fact]
	public void playerGoesBackToItsInitialPosition () {
		PlayerController player = Match.start();
		Match.hold(30, 1, 0);
		// 25 frames, fewer than the 30 that 0.5 seconds takes, leave the status at playing; 50
		// more frames reach kickoff.
		player.goToInitialPosition(0.5f);
		Match.hold(25, 0, 0);
		Assert.Equal(PlayerStatus.STATUS_PLAYING, player.status);
		Match.hold(50, 0, 0);
		Assert.Equal(PlayerStatus.STATUS_READY_TO_KICKOFF, player.status);
		Assert.Equal(0, player.transform.position.magnitude, 3);
		Assert.Equal(0, Quaternion.Angle(player.transform.rotation, player.initialPosition.rotation), 0);

		// onReturningDelay snaps a player still on the way
		player.transform.position = new Vector3(100, 0, 0);
		// With no delay the walk starts at once, and 5 frames later the player is still on its
		// way.
		player.goToInitialPosition(0);
		Match.hold(5, 0, 0);
		Assert.Equal(PlayerStatus.STATUS_GOING_TO_INITIAL_POSITION, player.status);
		player.onReturningDelay();
		Assert.Equal(PlayerStatus.STATUS_READY_TO_KICKOFF, player.status);
		Assert.Equal(0, player.transform.position.magnitude, 3);
	}

	[Fact]
	public void botRunsToTheBallAndStandsWithinReach () {
		Match.start();
		PlayerController bot = Match.find<PlayerController>("Bot");
		Transform ball = GameObject.Find("Ball").transform;
		Assert.Equal(PlayerStatus.STATUS_COMPUTER_CONTROLLED, bot.status);
		// About 566 units at first; 30 frames at 200 per second cut it by 100.
		float distance = (ball.position - bot.transform.position).magnitude;
		Match.hold(30, 0, 0);
		Assert.Equal(distance - 100, (ball.position - bot.transform.position).magnitude, 1);
		Assert.True(bot.playerAnimation.IsPlaying("corriendo"));
		Match.hold(300, 0, 0);
		// After 300 more frames the bot is within 30 units of the ball and idle.
		Assert.InRange((ball.position - bot.transform.position).magnitude, 0, 30);
		Assert.Equal(PlayerAction.PLAYER_IDLE, bot.playerAction);
	}
}
