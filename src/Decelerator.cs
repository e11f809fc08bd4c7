/*
 * Stops the skier found through shared global state, not the colliding object, when a player
 * enters this trigger.
 */
using UnityEngine;

public class Decelerator : MonoBehaviour {
	Rigidbody skierRigidbody;
	void Awake () {
		skierRigidbody = GlobalStuff.instance.skier.GetComponent<Rigidbody>();	
	}
	
	void OnTriggerEnter(Collider other) {
		if(other.tag=="Player"){
			skierRigidbody.velocity = Vector3.zero;		
		}
	}
}
