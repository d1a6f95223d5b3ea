using UnityEngine;

public class PlayerController : Photon.MonoBehaviour 
{
	private const float PLAYER_RUNNING_SPEED = 200f;
	private const float PLAYER_DRIBBLING_SPEED = 140f;
	private const float PLAYER_MAX_SHOOTING_POWER = 30000f;
	
	// ANIMATIONS
	public const string ANIMATION_RUN = "corriendo";
	public const string ANIMATION_IDLE = "reposo";
	public const string ANIMATION_SHOOT = "tiro";
	public const string ANIMATION_PASS = "pase";
	
	public string playerName;
	
	public PlayerStatus status;
	public PlayerType type;
	public TeamManager team; // Filled by TeamManager instance
	
	public Transform initialPosition; // Initial position to return in between plays
	
	// Inputs
	public float verticalInput;
	public float horizontalInput;
	
	// GameController script
	public GameController gameController;
	
	// PLAYER VARS
	public float speed;
	public float shootPower;
	public bool dribbling;

	
	public PlayerAction playerAction;
	
	// Pass Arrow
	public Transform playerPassArrow;
	
	// Player uniform
	public SkinnedMeshRenderer playerUniform;
	
	// Current candidate for pass
	public GameObject passCandidatePlayer;
	
	// Network Dribble
	public NetworkPlayerDribble playerDribble;
	
	// Controlled player indicator
	public GameObject playerIndicator;

	private CharacterController characterController;
	
	public Vector3 playerVelocity;

	public Animation playerAnimation;

	public BallController ballController = null;
	
	// Use this for initialization
	void Start () 
	{
		playerAnimation = GetComponent<Animation>();
		characterController = GetComponent<CharacterController>();

		//Get the game controller
		gameController = GameObject.Find("GameManager").GetComponent<GameController>();

		// Initial player action
		playerAction = PlayerAction.PLAYER_IDLE;

		// Initial values for a computer controller
		if(type == PlayerType.TYPE_BOT)
		{
			status = PlayerStatus.STATUS_COMPUTER_CONTROLLED;
			// Bots are driven by BotController, and their status keeps them out of the
			// input-driven branch in Update.
			GetComponent<BotController>().enabled = true;
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
		// The ball is looked up by tag each frame until it exists.
		if(ballController == null)
		{
			GameObject ball = GameObject.FindGameObjectWithTag ("Ball");
			if (ball != null)
			{
				ballController = ball.GetComponent< BallController>();
			}
		}


		if(type == PlayerType.TYPE_CONTROLLED)
		{
			// Player temp actions
			if(status == PlayerStatus.STATUS_PLAYING && MatchController.instance.status == MatchStatus.MATCH_PLAYING)
			{
				// Lost the ball?
				if(dribbling && ballController.playerOwner != gameObject)
				{
					dribbling = false;
					setDribbling(false);
				}

				// Shooting?
				if(gameController.shootInput == 1 && dribbling)
				{
					if(shootPower < 0.5f)
					{
						shootPower = 0.5f;
					}
					
					// Charging starts at 0.5 and gains 0.9 per second, capped at 1.0. From 0.5 it
					// reaches full power after about 0.56 s. Shot force is shootPower times 30000,
					// so 15000 to 30000.
					shootPower += 0.9f * Time.deltaTime;
					
					if(shootPower > 1.0f)
						shootPower = 1.0f;
				}
				
				if(gameController.shootInput == 2)
				{
					// Clearing the input first means one release triggers only one shot.
					gameController.shootInput = 0f;
					shoot ();
				}

				// Pass?
				if(gameController.passInput == 1 && dribbling)
				{
					playerPassArrow.gameObject.SetActive(true);
					getPassCandidate();
				}
				
				if(gameController.passInput == 2)
				{
					// The candidate is chosen again on release, so the pass goes to the teammate
					// faced at that moment.
					passCandidatePlayer = getPassCandidate();
					playerPassArrow.gameObject.SetActive(false);
					gameController.passInput = 0f;
					pass();
				}
				
				// Player movement
				if(!doPlayerActionsByPreAnalysis())
				{
					// This runs only when no shot or pass is in progress, so the player does not
					// move during those animations.
					updatePlayerMovement();
					setPlayerActionsByPostAnalysis();
				}
			}

			// Going to initial position
			if(status == PlayerStatus.STATUS_GOING_TO_INITIAL_POSITION)
			{
				// Animate
				playerAction = PlayerAction.PLAYER_RUNNING;
				
				// Target direction
				float playerToInitial = (initialPosition.position - transform.position).magnitude;
				
				transform.LookAt(initialPosition.position);
				
				// Move
				characterController.Move(transform.forward * PLAYER_RUNNING_SPEED * Time.deltaTime);
				
				// Arrive
				if(playerToInitial < 2.0f)
				{
					transform.position = initialPosition.position;
					playerAction = PlayerAction.PLAYER_IDLE;
					
					// Next state
					setNewStatus(PlayerStatus.STATUS_READY_TO_KICKOFF);
				}

				playerIndicator.SetActive(false);
			}
			
			// Kickoff
			if(status == PlayerStatus.STATUS_READY_TO_KICKOFF)
			{
				playerAction = PlayerAction.PLAYER_IDLE;
				transform.rotation = initialPosition.rotation;
			}
		}
		else
		{
			// Ensure de indicator is disabled for remote players
			playerIndicator.SetActive(false);
		}

		//Determina si es nuestro o jugador remoto
		if ( MatchController.instance.status == MatchStatus.MATCH_PLAYING )
		{
			// type is reset every frame during play. The controlled-player branch above therefore
			// uses the value from the previous frame.
			if (photonView.isMine)
				type = PlayerType.TYPE_CONTROLLED;
			else
				type = PlayerType.TYPE_REMOTE_CONTROLLED;
		}
		if (playerAction == PlayerAction.PLAYER_IDLE)
		{
			playerAnimation.CrossFade(ANIMATION_IDLE);
		}
		
		// Animations
		if(playerAction == PlayerAction.PLAYER_RUNNING)
		{
			playerAnimation.CrossFade(ANIMATION_RUN);
		}
		
		if(playerAction == PlayerAction.PLAYER_SHOOTING && checkShootAnimation())
			shootMomentum();
		
		if(playerAction == PlayerAction.PLAYER_PASSING && checkPassAnimation())
			passMomentum();
	}
	
	// */ Cleaning pre-analysis operations /*
	bool doPlayerActionsByPreAnalysis()
	{
		// Used to order priority
		int operationsDone = 0;
		
		// Animate shoot
		if(playerAction == PlayerAction.PLAYER_SHOOTING)
		{
			operationsDone++;

			// Cancel Shoot action if player lost ball
			if(!dribbling)
			{
				playerAction = PlayerAction.PLAYER_IDLE;
			}

			// Ball Action?
			if(playerAnimation.IsPlaying(playerAnimation[ANIMATION_SHOOT].name))
			{
				if(playerAnimation[ANIMATION_SHOOT].normalizedTime > 0.23f)
				{
					if(ballController != null)
					{
						// This is the same 0.23 release point as checkShootAnimation. shootPower
						// is zeroed after the first shot, so any later frame sends zero force.
						ballController.shoot( shootPower * PLAYER_MAX_SHOOTING_POWER ) ;
					}
					// Reset shoot power
					shootPower = 0.0f;
				}
			}
			else
			{
				playerAnimation.CrossFade(ANIMATION_SHOOT);
			}
		}
		
		if(playerAction == PlayerAction.PLAYER_PASSING)
		{
			operationsDone ++;
			
			// Cancel pass action if player lost ball
			if(!dribbling)
			{
				playerAction = PlayerAction.PLAYER_IDLE;
			}
		}
		
		// If the action has been performed break
		if(operationsDone > 0) return true;
		
		// No operation has been performed
		return false;
	}
	
	// */ Player action animation adjustments /*
	void setPlayerActionsByPostAnalysis()
	{
		// Animate not moving as idle
		if(speed < 1f)
		{
			// Set state to idle
			playerAction = PlayerAction.PLAYER_IDLE;
		}
		
		// Animate when running
		if(speed > 3f)
		{
			// Set state to running
			playerAction = PlayerAction.PLAYER_RUNNING;
		}

		// Set indicator
		playerIndicator.SetActive(true);
	}
	
	// */ Updates player movement /*
	void updatePlayerMovement()
	{
		// Obtain input
		verticalInput = gameController.yInput;
		horizontalInput = gameController.xInput;

		if(verticalInput != 0 || horizontalInput != 0)
		{
			if(dribbling)
				speed = PLAYER_DRIBBLING_SPEED;
			else
				speed = PLAYER_RUNNING_SPEED;

		}
		else
		{
			speed = 0f;
		}
		
		// Calculate movement vector
		Vector3 moveRight  = gameController.gameObject.transform.right;
		Vector3 moveFoward = gameController.gameObject.transform.forward;
		
		moveRight *= horizontalInput;
		moveFoward *= verticalInput;
		
		// The target is an offset from the player along the GameController object's axes, so input
		// directions follow that object, not the player.
		Vector3 movement = transform.position + moveRight + moveFoward;
		// Keeping the player's own height keeps LookAt horizontal.
		movement.y = transform.position.y;
		
		// Rotate
		transform.LookAt(movement);
		
		// Speed is in units per second. For example, 200 at 60 fps moves about 3.3 units per
		// frame.
		playerVelocity = transform.forward * speed *  Time.deltaTime;
		
		// Move
		characterController.Move(playerVelocity);
	}
	
	void OnControllerColliderHit (ControllerColliderHit hit)
	{
	}
	
	void shoot()
	{
		// Cancel action
		if(!dribbling)
		{
			playerAction = PlayerAction.PLAYER_IDLE;
			shootPower = 0f;
		}

		// The RPC is still sent when the shot is cancelled, but with shootPower already at 0.
		photonView.RPC("doShootAction", PhotonTargets.All, new object[]{shootPower});

	}
	
	// */ Check if the animation plays to send momentum /*
	bool checkShootAnimation()
	{
		// The ball is released once the animation is past 23% of its length. Until then this
		// returns false and no force is applied.
		if(playerAnimation[ANIMATION_SHOOT].normalizedTime > 0.23f)
		{
			return true;
		}
		
		return false;
	}
	
	// */ Check if the pass animation is played to send momentum /*
	bool checkPassAnimation()
	{
		if(playerAnimation[ANIMATION_PASS].normalizedTime > 0.23f)
		{
			return true;
		}
		
		return false;
	}
	
	// */ Sends the physical momentum to the ball /*
	void shootMomentum()
	{
		if(ballController != null)
		{
			ballController.shoot(shootPower * PLAYER_MAX_SHOOTING_POWER) ;
		}
		
		// Reset shoot power
		shootPower = 0f;
	}
	
	// */ Sends the pass momentum to the ball /*
	void passMomentum()
	{
		if(dribbling && passCandidatePlayer != null)
		{
			// Rotate player foward to use physics direction
			transform.rotation = playerPassArrow.transform.rotation;
			
			// Pass distance player to player
			float passDistance = (passCandidatePlayer.transform.position - transform.position).magnitude;

			
			// The other clients only reset shootPower and the candidate, so their dribbling flag
			// stays as it was.
			if(PhotonNetwork.isMasterClient)
			{
				// Pass force grows with distance at 30 per unit: a teammate 20 units away gets
				// 30000 × 20 × 0.001 = 600. Only the master client applies the force and clears
				// dribbling.
				ballController.shoot(PLAYER_MAX_SHOOTING_POWER * passDistance * 0.001f); 
				dribbling = false;
			}
			
			// Reset pass power
			shootPower = 0f;
			// Clearing the candidate makes later calls do nothing until a new pass is made.
			passCandidatePlayer = null;
		}
	}
	
	
	// */ Gets the pass candidate for the current player /*
	GameObject getPassCandidate()
	{
		// Candidate
		GameObject candidate = null;
		
		// Obtiene la posicion a la que el jugador anda apuntando
		// Calcula el angulo del jugador con todos los otros compas
		// El que de el angulo menor
			
		float minAngle = 360f;
		
		// foreach player in team
		foreach(GameObject player in team.players)
		{
			// Teammates are matched by object name. Any player sharing this player's name is
			// skipped as well.
			if( player.name != gameObject.name)
			{
				// The arrow is only used here to measure the angle. It is aimed at the winning
				// candidate at the end.
				playerPassArrow.LookAt(player.transform.position);
				
				// Measure angle
				float angleToEvaluate = Quaternion.Angle(transform.rotation, playerPassArrow.transform.rotation);
				
				// Quaternion.Angle never exceeds 180, so starting from 360 means the first other
				// teammate always qualifies. Ties keep the earlier player.
				if(angleToEvaluate < minAngle)
				{
					minAngle = angleToEvaluate;
					candidate = player;
				}
			}
		}
		
		// If we found a valid person to pass
		if(candidate != null)
		{
			playerPassArrow.LookAt(candidate.transform.position);
			return candidate;
		}
		
		return null;
	}
	
	void pass()
	{
		if(ballController != null &&  passCandidatePlayer != null && dribbling)
		{
			photonView.RPC("doPassAction", PhotonTargets.All, 
			               new object[]{passCandidatePlayer.name, playerPassArrow.transform.rotation});
		}
		else
		{
			playerAction = PlayerAction.PLAYER_IDLE;
		}
	}
	
	public void setDribbling(bool value)
	{
		photonView.RPC ("setPlayerDribbling", PhotonTargets.All, new object[]{value});
	}
	
	
	// */ Convenience method to send a network message to change the state /*
	public void setNewStatus(PlayerStatus newStatus)
	{
		// Ensure that all owners of the player object recieve status update
		photonView.RPC("setNewPlayerStatusOverNetwork", PhotonTargets.All, 
		               new object[]{newStatus.ToString()});
		
		// status is not set here. It changes when the setNewPlayerStatusOverNetwork RPC is
		// handled, and it arrives as the enum's name string.
		PreferencesController.log("[PLAYER] " + playerName + " status " + newStatus.ToString());
		
	}
	
	/*
	 *  Return to initial position methods
	 */
	
	private void setStatusGoToInitialPosition()
	{
		setNewStatus(PlayerStatus.STATUS_GOING_TO_INITIAL_POSITION);
	}
	
	public void goToInitialPosition(float waitSeconds)
	{
		// The method is named by a string, so renaming setStatusGoToInitialPosition would break
		// this call.
		GameController.executeInSeconds (this, "setStatusGoToInitialPosition", waitSeconds);
	}
	
	public void onReturningDelay()
	{
		// Return forced
		if(status == PlayerStatus.STATUS_GOING_TO_INITIAL_POSITION)
		{
			// If the player is still walking back, it is snapped into place and marked ready for
			// kickoff.
			transform.position = initialPosition.position;
			playerAction = PlayerAction.PLAYER_IDLE;
			setNewStatus(PlayerStatus.STATUS_READY_TO_KICKOFF);
			
			PreferencesController.log("[PLAYER] Returning to position FORCED");
		}
	}
	
	/*
	 *  Network messages
	 */
	
	[RPC]
	void doShootAction(float power)
	{
		shootPower = power;
		playerAction = PlayerAction.PLAYER_SHOOTING;
	}
	
	[RPC]
	void doPassAction(string candidateName, Quaternion arrowRotation)
	{
		passCandidatePlayer = GameObject.Find(candidateName);
		playerPassArrow.rotation = arrowRotation;
		playerAction = PlayerAction.PLAYER_PASSING;
		playerAnimation.CrossFade(ANIMATION_PASS);
	}
	
	[RPC]
	void setPlayerDribbling(bool value)
	{
		dribbling = value;
	}
	
	[RPC]
	void setNewPlayerStatusOverNetwork(string newStatus)
	{
		status = (PlayerStatus)System.Enum.Parse(typeof(PlayerStatus), newStatus);
	}
}
