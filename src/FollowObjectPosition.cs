/*
 * Keeps this object at an offset from the skier that blends from the zoom-in to the zoom-out pose
 * as skier speed rises, or holds the jump pose during the tutorial, easing position and rotation
 * toward it each physics step. Offsets are captured once in Awake. On game start, if the saved
 * upgrade-0-bought flag is 1, easing is effectively instant for five seconds.
 */
using UnityEngine;
using System.Collections;

public class FollowObjectPosition : MonoBehaviour {
	
	public Transform zoomInTransform;
	public Transform zoomOutTransform;
	public Transform zoomJumpTransform;
	SkierPhysicsProperties skierPhysicsProperties;
	GroundCheck skierGrouncheck;
	Transform myTransform;
	Vector3 deltaZoomIn;
	Vector3 deltaZoomOut;
	Vector3 deltaZoomJumpTransform;
	bool initTurbo;
	float speedRatioTarget;
	float speedRatioCurrent;
	void Awake(){
		skierGrouncheck = GlobalStuff.instance.skier.GetComponent<GroundCheck> ();
		myTransform = transform;
		deltaZoomIn = zoomInTransform.position - GlobalStuff.instance.skierTransform.position;
		deltaZoomOut = zoomOutTransform.position - GlobalStuff.instance.skierTransform.position;
		deltaZoomJumpTransform = zoomJumpTransform.position - GlobalStuff.instance.skierTransform.position;
		// Subscribed here and removed in OnDestroy so the static event keeps no reference to a
		// destroyed object.
		GlobalStuff.GameStarted += HandleGameStarted;
        skierPhysicsProperties = GlobalStuff.instance.skier.GetComponent<SkierPhysicsProperties>();
	}
	
	void OnDestroy() {
		GlobalStuff.GameStarted -= HandleGameStarted;
	}
	void HandleGameStarted ()
	{
		initTurbo = (PlayerPrefs.GetInt("upgrade-0-bought")==1);
		StartCoroutine(ToogleInitTurbo());
	}
	
	IEnumerator ToogleInitTurbo (){
		yield return new WaitForSeconds(5);
		initTurbo = false;
	}
	
	void FixedUpdate () {
		Vector3 desiredPosition;
		Quaternion desiredRotation;
		if (GlobalStuff.instance.gameSubStatus != "tutorial"){

            // Speed 40 gives a target of 0.5, halfway between the two poses; above 80 the ratio
            // exceeds 1 and Lerp clamps it to the zoom-out pose.
            speedRatioTarget = GlobalStuff.instance.skierPhysicsProperties.speed / 80  ;
			speedRatioCurrent = Mathf.Lerp(speedRatioCurrent, speedRatioTarget, Time.deltaTime);
			desiredPosition = Vector3.Lerp (
				GlobalStuff.instance.skierTransform.position +deltaZoomIn,
				GlobalStuff.instance.skierTransform.position + deltaZoomOut,
				speedRatioCurrent);
			
			desiredRotation = Quaternion.Lerp (
				zoomInTransform.rotation ,
				zoomOutTransform.rotation ,
				speedRatioCurrent
				);	
		}

        else
        {
            float speedRatioCurrent = Mathf.Max(0, Mathf.Min((GlobalStuff.instance.skierTransform.position.y) / 30.0f, 1));
            desiredPosition = GlobalStuff.instance.skierTransform.position + deltaZoomJumpTransform;
            desiredRotation = zoomJumpTransform.rotation;
        }
		float speed;
		if (initTurbo){
			// Time.deltaTime × 999 exceeds 1 for any step over about 0.001 seconds, and Lerp
			// clamps, so the object snaps to its target.
			speed=999;
		}else{
			if (GlobalStuff.instance.gameSubStatus == "tutorial"){
				speed=30;
			}else if(GlobalStuff.instance.gameSubStatus == "tutorial-smooth-out"){
				speed=4;
			}else{
				speed=5;
			}
		}
		myTransform.position = Vector3.Lerp(myTransform.position,desiredPosition,Time.deltaTime*speed);
		myTransform.rotation = Quaternion.Lerp (myTransform.rotation, desiredRotation,Time.deltaTime * speed);
	}
}
