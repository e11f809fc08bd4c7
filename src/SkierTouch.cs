/*
 * Turns press input into steering, shooting and forward push while the game is "playing". A press
 * held longer than 0.15 s steers: the horizontal press position sets `theta`, the skier's yaw, and
 * marks `holding`. Releasing before that threshold counts as a tap and shoots at the floor under
 * the pointer. FixedUpdate pushes the skier along its facing while `holding`, except on ice.
 * Holding past 1 s, once the slide tutorial is up, hides that tutorial a single time.
 */
using UnityEngine;
using System.Collections;

public class SkierTouch : MonoBehaviour {
	private Transform myTransform;
	private Rigidbody myRigibody;
	private GroundCheck groundCheck;
	private SkierPhysicsProperties skierPhysicsProperties;
	/// <summary>
	/// This is the steering yaw in degrees, within ±90.
	/// </summary>
	[HideInInspector]
	public float theta = 0.0f;
	public bool holding = false;
	private SkierWeaponManager weaponManager;
	
	public LayerMask layerMaskFloor;
	
	private SlideTutorial slideTutorial;
	/// <summary>
	/// Seconds the button has been held. It is reset to 0 on release.
	/// </summary>
	private float holdCounter = 0;
	/// <summary>
	/// Ensures DestroyTutorial starts only once.
	/// </summary>
	private bool slideHidden = false;
	
	void Awake(){
		myTransform = transform;
		myRigibody = rigidbody;
		weaponManager = GetComponent<SkierWeaponManager>();
		groundCheck = GetComponent<GroundCheck>();
		skierPhysicsProperties = GetComponent<SkierPhysicsProperties>();
		slideTutorial = GetComponent<SlideTutorial>();
	}
	
	private bool IsPressing(Touch touch){
		if(touch.phase == TouchPhase.Moved || touch.phase == TouchPhase.Stationary){
			return true;
		}else {
			return false;
		}
	}
	
	/// <summary>
	/// Casts from the screen point against the floor layers, up to 1000 units. A hit is passed on
	/// to the weapon manager.
	/// </summary>
	void CheckForShoot(Vector3 screenPosition){
		Ray ray = Camera.main.ScreenPointToRay(screenPosition);
		RaycastHit hit;
		if (Physics.Raycast(ray, out hit, 1000f, layerMaskFloor)){
			weaponManager.BroadcastShoot(hit);
		}
	}
	 
	void Update () {
		if(GlobalStuff.instance.gameStatus == "playing"){
			// Only holds longer than 0.15 s steer. Shorter presses fall through to the tap branch.
			if(holdCounter > .15f){
			    if (Input.GetMouseButton(0) && !skierPhysicsProperties.turbo){
			        if(groundCheck.grounded){
				        Vector2 pos;
						if(Input.touchCount ==1 || Input.GetMouseButton(0)){
							// Inside this branch the mouse button is down, so the position always
							// comes from mousePosition.
							pos = Input.mousePosition;
						}else{
							pos = Input.GetTouch(0).position;
						}
						
			        	// The press position is mapped to −1…1 over 35% of the screen width each
			        	// side of centre. It is then scaled by 1.3, clamped, and multiplied by 90.
			        	// For example, with width 1000 and x=700, the value is 0.571 and theta is
			        	// 66.9°.
			        	float value = (pos.x - Screen.width * .5f) / (Screen.width * .35f);
			        	theta = 90 * (value > 0 ? Mathf.Min(value * 1.3f, 1) : Mathf.Max(value * 1.3f, -1));
			        	
			        	myTransform.localRotation = Quaternion.Euler(0, -theta, 0);
			        	holding = true;
				        
				        if(holdCounter > 1 && slideTutorial.slideTutorialShown && !slideHidden){
				        	StartCoroutine(DestroyTutorial());
				        }
			        }
			        
			        // A second button, or a second touch, fires while steering.
			        if(Input.GetMouseButtonDown(1)){
						CheckForShoot(Input.touchCount > 1 ? (Vector3)Input.GetTouch(1).position : Input.mousePosition);
					}
			    }
		    }else{
		    	// Releasing before the hold threshold acts as a tap-to-shoot.
		    	if(Input.GetMouseButtonUp(0)){
					CheckForShoot(Input.mousePosition);
				}
		    }

			if(Input.GetMouseButton(0)){
		    	holdCounter += Time.deltaTime;
		    }
			
			if(Input.GetMouseButtonUp(0)){
		    	holdCounter = 0;
				holding = false;
		    }

		}
	}
	
	
	void Accelerate(){
		if(holding){
			float angle = -myTransform.localRotation.eulerAngles.y;
			
			// The efficiency lies between 0.7 and 1.7. For example, with theta 60 the angle is
			// −300°, cos is 0.5, and the efficiency is about 1.41.
			float efficiency = .7f + Mathf.Pow(Mathf.Abs(Mathf.Cos(angle * Mathf.Deg2Rad)),.5f);
			if(efficiency < .3f){
				efficiency = 0;
			}
			Vector3 acceleration = -myTransform.forward * 15 * efficiency;			
			// Only the horizontal part of the backward-facing push is added, so the vertical
			// velocity is left as it is.
			myRigibody.velocity += new Vector3(acceleration.x,0, acceleration.z) * Time.deltaTime * 4f;
		}
	}
	
	void FixedUpdate () {
		if(GlobalStuff.instance.gameStatus == "playing"){
			if(skierPhysicsProperties.onIce == 0){
				Accelerate();
			}
		}
	}
	
	private IEnumerator DestroyTutorial(){
		slideHidden = true;
		slideTutorial.HideTutorial();
		// Waits 1.1 s for the hide to play before the tutorial object is deactivated.
		yield return new WaitForSeconds(1.1f);
		slideTutorial.slideTutorial.gameObject.SetActive(false);
	}
}
