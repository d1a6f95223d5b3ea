/*
 * Each frame, loads scene index 1 once match properties are stored in PlayerPrefs with a non-empty
 * value, or once the dummyMatch flag is set.
 */
using UnityEngine;

public class LoaderController : MonoBehaviour
{
	public bool dummyMatch = false;
	
	// Use this for initialization
	void Start ()
	{
    
	}
	
	// Update is called once per frame
	void Update ()
	{
		if(areMatchPropertiesAvailable()){
            Application.LoadLevel(1);
        }

    if(dummyMatch){
			Application.LoadLevel(1);
		}
	}

    private bool areMatchPropertiesAvailable(){
        if (PlayerPrefs.HasKey(MatchMetaData.MATCH_PROPERTIES.ToString()))
        {
            // A key that exists but holds an empty string counts as unavailable.
            if(PlayerPrefs.GetString(MatchMetaData.MATCH_PROPERTIES.ToString()).Equals(string.Empty)){
                return false;
            }
            else
            {
                return true;
            }
        }
        else{
            return false;
        }
    }
}
