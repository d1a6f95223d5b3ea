using UnityEngine;

public class AudioController : MonoBehaviour {

	// The clips of each AudioFile, in the enum's order
	public AudioClip[][] sounds;

	public void playRandomSound(AudioFile file){
		AudioClip[] clips = sounds[(int)file];
		AudioSource source = GetComponent<AudioSource>();
		source.clip = clips[Random.Range(0, clips.Length)];
		source.Play();
	}
}
