/*
 * Resets the time scale at start. Collisions tagged "DamageInCollision" reduce life and shake the
 * camera.
 */
using UnityEngine;

public class SkierProperties : MonoBehaviour {
	public CameraShaker cameraShaker;
	public float life = 100;
	
	void Start() {
		// Time.timeScale carries over between scenes, so a paused earlier scene would otherwise
		// stay paused.
		Time.timeScale = 1f;
	}
	
	void OnCollisionEnter(Collision collision){
		if(collision.gameObject.tag == "DamageInCollision"){
			// For example, a relative speed of 20 costs 10 life.
			life -= collision.relativeVelocity.magnitude * 0.5f;
			cameraShaker.BigShake();
		}
	}
}
