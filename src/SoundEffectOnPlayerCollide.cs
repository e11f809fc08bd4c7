/*
 * Plays a sound with random pitch on track 3 when the player hits this object.
 */
using UnityEngine;

public class SoundEffectOnPlayerCollide : MonoBehaviour {
	public AudioClip onPlayerCollideSound;

	void OnCollisionEnter(Collision collision) {
		if(collision.gameObject.tag == "Player"){
			// Pitch is 0.8–1.2, with volume 1 and pan 0.
			MonophonicTracks.instance.Play(onPlayerCollideSound,3,RandomExt.RandomFloatBetween(.8f,1.2f));
		}
	}
}
