using UnityEngine;

/// <summary>
/// Plays the looping ice sound of this object's AudioSource while the skier is on ice.
/// </summary>
public class OnIceSound : MonoBehaviour {
	AudioSource audioSource;

	void Awake () {
		audioSource = GetComponent<AudioSource>();
	}

	public void SoundSwitch(bool on){
		if (!on)
			audioSource.Stop();
		else if (!audioSource.isPlaying)
			audioSource.Play();
	}
}
