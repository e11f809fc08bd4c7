/*
 * Each physics step, emits ski particles only while the skier is grounded and onIce is zero.
 */
using UnityEngine;

public class ActivateSkiParticles : MonoBehaviour {

	public GroundCheck groundCheck;
	public SkierPhysicsProperties skierPhysicsProperties;

	ParticleSystem myParticleSystem;

	void Awake(){
		myParticleSystem = GetComponent<ParticleSystem>();
	}

	void FixedUpdate(){
		myParticleSystem.enableEmission = groundCheck.grounded && skierPhysicsProperties.onIce == 0;
	}
}
