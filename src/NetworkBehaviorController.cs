using UnityEngine;

public class NetworkBehaviorController : MonoBehaviour
{
	public MonoBehaviour mainObjectController;
	
	// Use this for initialization
	void Start ()
	{
	    
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Runs every frame, so the host keeps these scripts off even if something enables them
		// again.
		if (PhotonNetwork.isMasterClient) {
			if(mainObjectController != null){
				mainObjectController.enabled = false;
			}
			
			// Looked up by name, so this is skipped when no NetworkCharacter is attached.
			if (GetComponent ("NetworkCharacter")) {

				(GetComponent ("NetworkCharacter") as NetworkCharacter).enabled = false;
			}
		}
	}


}
