/*
 * Syncs a goalkeeper over Photon. On non-master clients, Start disables the local
 * GoalKeeperController. Each frame, Update records the name of the clip that is playing.
 * OnPhotonSerializeView sends that name and the pose from the owning client; other clients
 * cross-fade to the received clip and ease toward the received pose. A crowd sound also plays when
 * a save clip starts while status is not defending.
 */
using UnityEngine;

public class NetworkGoalKeeper : Photon.MonoBehaviour
{
	/// <summary>
	/// Name of the last clip seen playing. Receivers pass it straight to CrossFade, so it must
	/// match a clip name on their Animation component.
	/// </summary>
	private string goalkeeperAnimation = "reposo";
	/// <summary>
	/// Latest pose received from the owner. Update lerps toward it only on views this client does
	/// not own.
	/// </summary>
	private Vector3 receivedGoalKeeperPosition = Vector3.zero; 
	private Quaternion receivedGoalKeeperRotation = Quaternion.identity;

	public GoalKeeperStatus status = GoalKeeperStatus.GOALKEEPER_DEFENDING;

	// Use this for initialization
	void Start ()
	{
		if (!PhotonNetwork.isMasterClient) {
			//Disable Controller if not masterclient
			GetComponent<GoalKeeperController> ().enabled = false;
			return;
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
		//Goalkeeper animation state machine
		if (GetComponent<Animation> ().IsPlaying ("portero_guardia_reposo")) {
			goalkeeperAnimation = "portero_guardia_reposo";
			
		}
		
		if (GetComponent<Animation> ().IsPlaying ("corriendo")) {
			goalkeeperAnimation = "corriendo";
			
		}
		
		// These checks run in order, so if several clips play at once, the last matching one is
		// recorded.
		if (GetComponent<Animation> ().IsPlaying ("reposo")) {
			goalkeeperAnimation = "reposo";
			
		}
		
		if (GetComponent<Animation> ().IsPlaying ("portero_levanta_balon")) {
			goalkeeperAnimation = "portero_levanta_balon";
			
		}
		
		if (GetComponent<Animation> ().IsPlaying ("portero_saque_mano_alto")) {
			goalkeeperAnimation = "portero_saque_mano_alto";
			
		}
		
		if (GetComponent<Animation> ().IsPlaying ("portero_parada_frontal_rasa")) {
            // Comparing with the recorded name makes this fire only on the first frame of the
            // save, not on every frame the clip plays.
            if (goalkeeperAnimation != "portero_parada_frontal_rasa" && status != GoalKeeperStatus.GOALKEEPER_DEFENDING)
            {
            MatchController.instance.GetComponent<AudioController> ().playRandomSound (AudioFile.AUDIO_PEOPLE_CHEERS);
			PreferencesController.log ("[AUDIO] Playing GoalKeeper Catch Audio");
                status = GoalKeeperStatus.GOALKEEPER_CATCHINGBALL;
            }
            goalkeeperAnimation = "portero_parada_frontal_rasa";
        }

        // Status returns to defending whenever the save clip is not playing, so CATCHINGBALL lasts
        // only while that clip runs.
        if (!GetComponent<Animation>().IsPlaying("portero_parada_frontal_rasa"))
        {
            status = GoalKeeperStatus.GOALKEEPER_DEFENDING;
        }
        
		if (!photonView.isMine) {
			//Update remote player
			transform.position = Vector3.Lerp (transform.position, receivedGoalKeeperPosition, Time.deltaTime * 5);
			transform.rotation = Quaternion.Lerp (transform.rotation, receivedGoalKeeperRotation, Time.deltaTime * 5);
		}
		
		
		
	}
	
	void OnPhotonSerializeView (PhotonStream stream, PhotonMessageInfo info)
	{
		// Reads must follow the same order as the writes: animation name, then position, then
		// rotation.
		if (stream.isWriting) {
			//We own this player: send the others our data
			stream.SendNext (goalkeeperAnimation);
			stream.SendNext (transform.position);
			stream.SendNext (transform.rotation);
		} else {
			//Network player, receive data
			string anim = (string)stream.ReceiveNext ();
			// Skipping CrossFade while the clip already plays avoids restarting the blend on every
			// packet.
			if (!GetComponent<Animation> ().IsPlaying (anim)) 
				GetComponent<Animation> ().CrossFade (anim);
			receivedGoalKeeperPosition = (Vector3)stream.ReceiveNext ();
			receivedGoalKeeperRotation = (Quaternion)stream.ReceiveNext ();
		}
	}
}
