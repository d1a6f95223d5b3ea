// The host's part: the scenes that Unity would load, laid out in code.
using UnityEngine;

public static class Scenes {

	// Scene 0: the loader
	public static void loader () {
		new GameObject("Loader").AddComponent<LoaderController>();
	}

	// Scene 1: the match, the goal ahead along z
	public static void match () {
		// One group of two clips; KeeperTests counts log lines starting with "[SOUND] cheers_", so
		// either clip counts.
		GameObject manager = new GameObject("GameManager");
		manager.AddComponent<GameController>();
		manager.AddComponent<MatchController>();
		manager.AddComponent<AudioSource>();
		manager.AddComponent<AudioController>().sounds = new AudioClip[][] { new AudioClip[] { new AudioClip { name = "cheers_1" }, new AudioClip { name = "cheers_2" } } };

		GameObject camera = new GameObject("Main Camera");
		camera.tag = "MainCamera";
		camera.transform.position = new Vector3(0, 1000, 0);
		camera.AddComponent<Camera>();

		PlayerController local = player("Player", "Player", new Vector3(0, 0, 0));
		// A child of the local player, hidden at start; PlayerTests expect a Fire2 press to show
		// it.
		local.playerPassArrow = new GameObject("PassArrow").transform;
		local.playerPassArrow.parent = local.transform;
		local.playerPassArrow.gameObject.SetActive(false);
		// PlayerTests expect goToInitialPosition to bring the player back to this object's origin
		// position and rotation.
		local.initialPosition = new GameObject("PlayerStart").transform;

		// Ahead and to the left of the local player; its name, longer than ten characters, is the
		// only label the match draws.
		PlayerController remote = player("Teammate", "Maximilian Schmidt", new Vector3(-150, 0, 150));
		remote.type = PlayerType.TYPE_REMOTE_CONTROLLED;
		// With isMine false this is another client's player; KeeperTests expect its
		// PlayerController and NetworkCharacter enabled only when not master client.
		remote.GetComponent<PhotonView>().isMine = false;
		remote.gameObject.AddComponent<NetworkBehaviorController>().mainObjectController = remote;
		remote.gameObject.AddComponent<NetworkCharacter>();

		// About 566 units from the ball at (0, 0, 100): 400 across and 400 back.
		PlayerController bot = player("Bot", "Bot", new Vector3(400, 0, -300));
		bot.type = PlayerType.TYPE_BOT;
		bot.gameObject.AddComponent<BotController>().enabled = false;

		// TeamManager.Start gives each listed player its team, so each entry needs a
		// PlayerController.
		new GameObject("Team").AddComponent<TeamManager>().players = new GameObject[] { local.gameObject, remote.gameObject, bot.gameObject };

		GameObject ball = new GameObject("Ball");
		ball.tag = "Ball";
		ball.transform.position = new Vector3(0, 0, 100);
		ball.AddComponent<BoxCollider>().size = new Vector3(22, 22, 22);
		ball.AddComponent<Rigidbody>();
		ball.AddComponent<BallController>();

		GameObject keeper = new GameObject("GoalKeeper");
		// The keeper stands at z 600 behind a thin trigger at z 500, 300 wide and 200 high, which
		// a ball heading for the goal crosses.
		keeper.transform.position = new Vector3(0, 0, 600);
		keeper.AddComponent<Animation>();
		keeper.AddComponent<PhotonView>();
		GoalKeeperController keeperController = keeper.AddComponent<GoalKeeperController>();
		keeper.AddComponent<NetworkGoalKeeper>();

		GameObject sensor = new GameObject("GoalKeeperSensor");
		sensor.transform.position = new Vector3(0, 0, 500);
		BoxCollider sensorBox = sensor.AddComponent<BoxCollider>();
		sensorBox.size = new Vector3(300, 200, 20);
		sensorBox.isTrigger = true;
		GoalKeeperSensor keeperSensor = sensor.AddComponent<GoalKeeperSensor>();
		keeperSensor.goalKeeper = keeperController;
		keeperSensor.actionToPerform = GoalKeeperAction.GOALKEEPER_FRONTAL_LOW_SAVE;
	}

	// A player whose trigger box takes the ball it touches
	static PlayerController player (string objectName, string playerName, Vector3 position) {
		// Each player also gets a child indicator named after the object and a
		// PlayerNameController pointed at itself.
		GameObject o = new GameObject(objectName);
		o.transform.position = position;
		BoxCollider box = o.AddComponent<BoxCollider>();
		box.size = new Vector3(40, 180, 40);
		box.isTrigger = true;
		o.AddComponent<CharacterController>();
		o.AddComponent<Animation>();
		o.AddComponent<PhotonView>();
		PlayerController controller = o.AddComponent<PlayerController>();
		controller.playerName = playerName;
		controller.playerIndicator = new GameObject(objectName + "Indicator");
		controller.playerIndicator.transform.parent = o.transform;
		o.AddComponent<PlayerNameController>().playerObj = o;
		return controller;
	}
}
