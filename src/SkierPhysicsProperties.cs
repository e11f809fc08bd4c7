/*
 * Works out the skier's per-step motion values and runs the turbo jump. FixedUpdate compares the
 * current pose with the previous one to get speed, yaw change and scaled distance from the origin.
 * ApplyTurbo launches the skier with its colliders set as triggers. A coroutine switches them back
 * after 1 s and clears `turbo` on the first grounded check. `onIce` works as a counter, and the
 * ice sound plays while it is above zero.
 */
using UnityEngine;
using System.Collections;

public class SkierPhysicsProperties : MonoBehaviour {
	private int _onIce = 0;
	public int onIce {
		get { return _onIce; }
		set { 
			// The counter cannot go below 0, so extra decrements do no harm.
			_onIce = Mathf.Max(0,value);
			if(onIceSound!=null){
				onIceSound.SoundSwitch(_onIce > 0);
			}
		}
	}
	public bool turbo = false;
	public float speed, distance;
	public float angularSpeed;
	public float theta;
	private Collider[] colliders;
	private Transform myTransform;
	
	private Vector3 lastPos;
	private Quaternion lastRotation;
	
	private Rigidbody playerRigidbody;
	private GroundCheck groundCheck;
	private OnIceSound onIceSound;
	
	void Awake () {
		myTransform = transform;
		lastPos = myTransform.position;
		lastRotation = myTransform.rotation;
		// This requires GlobalStuff.instance, with its skier set, to exist before this Awake runs.
		playerRigidbody = GlobalStuff.instance.skier.GetComponent<Rigidbody>();
		groundCheck = GlobalStuff.instance.skier.GetComponent<GroundCheck>();
		colliders = GetComponents<Collider>();
		onIceSound = GetComponent<OnIceSound>();
	}

	private void CalculatePhysics(){
		// This is the yaw change in degrees over one step, not divided by time.
		angularSpeed = myTransform.rotation.eulerAngles.y - lastRotation.eulerAngles.y;
		// For example, moving 0.5 units in a 0.02 s step gives a speed of 25.
		speed = Mathf.Abs((lastPos - myTransform.position).magnitude) / Time.deltaTime;
		distance = Vector3.Distance(Vector3.zero,myTransform.position) * .2f;
		
		lastPos = myTransform.position;
		lastRotation = myTransform.rotation;
	}
	
	void FixedUpdate () {
		CalculatePhysics();
	}
	
	public void ApplyTurbo(){
		turbo = true;
		GlobalStuff.instance.skierTransform.rotation = Quaternion.identity;
		// The launch velocity is 90 back and 40 up.
		playerRigidbody.velocity = Vector3.back*90f + Vector3.up*40;
		// While the colliders are triggers, the skier passes through obstacles at take-off.
		SwitchColliders(false);
		StartCoroutine(CheckGroundedDelayed(1f));
	}
	
	private IEnumerator CheckGroundedDelayed(float delay){
		yield return new WaitForSeconds(delay);
		SwitchColliders(true);
		
		// The turbo flag is polled once per frame until the skier lands.
		while(turbo){
			if(groundCheck.grounded){
				turbo = false;
			}
		
			yield return new WaitForEndOfFrame();
		}
	}
	
	/// <summary>
	/// on=true makes the colliders solid; false makes them triggers.
	/// </summary>
	private void SwitchColliders(bool on){
		for(int i = 0; i < colliders.Length; i++){
			colliders[i].isTrigger = !on;
		}
	}
	
}
