/*
 * Each physics step, sets the Animator's accelerating and jumping flags from touch and ground
 * state. When Brazeo is called, it plays a pole sound and, once upgrade 2 is bought, adds 8
 * velocity opposite the parent's forward.
 */
using UnityEngine;

public class AnimationsFromPhysics : MonoBehaviour {

	public AudioClip brazeoSound;

	Animator myAnimator;
	public GroundCheck myGroundCheck;
	public SkierTouch myTouch;
	public Rigidbody myRigidbody;
	public SkierPhysicsProperties skierPhysicsProperties;
	int megapole;

	void Awake(){
		myAnimator = GetComponent<Animator>();
	}

	void OnEnable(){
		if (myTouch != null && PlayerPrefs.GetInt("upgrade-2-bought") == 1){
			megapole = 1;
			print("isung megapole!!!");
		}
	}

	void FixedUpdate(){
		if (myTouch != null){
			myAnimator.SetBool("accelerating", myTouch.holding);
		}else{
			myAnimator.SetBool("accelerating", true);
		}
		myAnimator.SetBool("jumping", !myGroundCheck.grounded);
	}

	void Brazeo(){
		if (brazeoSound != null){
			MonophonicTracks.instance.Play(brazeoSound, 13, RandomExt.RandomFloatBetween(0.8f, 1.2f), 0.15f);
			// The boost applies only when grounded, off ice and outside turbo.
			if (megapole > 0&& skierPhysicsProperties.onIce == 0 && !skierPhysicsProperties.turbo && myGroundCheck.grounded){
				myRigidbody.velocity += -this.transform.parent.forward * megapole * 8;
			}
		}
	}
}
