/*
 * When an object tagged Player enters, applies turbo through the skier's physics properties,
 * cached at Awake from GlobalStuff's skier and not from the entering object, then plays clip with
 * a random value between 0.8 and 1.2.
 */
using UnityEngine;

public class ChangePlayerVelocityOnTrigger : MonoBehaviour {

	public AudioClip clip;
	SkierPhysicsProperties skierPhysicsProperties;

	void Awake(){
		skierPhysicsProperties = GlobalStuff.instance.skier.GetComponent<SkierPhysicsProperties>();
	}

	void OnTriggerEnter(Collider other){
		if (other.tag == "Player"){
			skierPhysicsProperties.ApplyTurbo();
			MonophonicTracks.instance.Play(clip, 2, RandomExt.RandomFloatBetween(0.8f, 1.2f));
		}
	}
}
