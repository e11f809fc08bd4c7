/*
 * Keeps a count of the ice volumes a player or follower is touching. The count goes up on entering
 * a trigger and down on leaving it, so overlapping ice patches keep onIce above zero until the
 * last one is left.
 */
using UnityEngine;

public class IceCollider : MonoBehaviour {
	
	private AudioSource audioSource;
	
	void Awake () {
		audioSource = GetComponent<AudioSource>();	
	}
	
	void OnTriggerEnter(Collider other) {
		if(other.tag == "Player" || other.tag == "PacoFollower") {
			other.gameObject.GetComponent<SkierPhysicsProperties>().onIce++;
		}
	}
	
	void OnTriggerExit(Collider other) {
		if(other.tag == "Player" || other.tag == "PacoFollower") {
			other.gameObject.GetComponent<SkierPhysicsProperties>().onIce--;
		}
	}
}
