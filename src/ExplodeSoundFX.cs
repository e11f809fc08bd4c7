/*
 * Init plays soundFX with a random integer from 6 to 9, since integer Range excludes 10.
 */
using UnityEngine;

public class ExplodeSoundFX : MonoBehaviour {
	public AudioClip soundFX;
	
	public void Init () {
		MonophonicTracks.instance.Play(soundFX,Random.Range(6,10));
	}
}
