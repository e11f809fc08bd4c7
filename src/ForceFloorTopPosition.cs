/*
 * Five seconds after each game start, begins clamping the object's height to between 0.175 and 80,
 * subscribing to the start event only while enabled.
 */
using UnityEngine;
using System.Collections;

public class ForceFloorTopPosition : MonoBehaviour {
	Transform myTransform;
	void Awake () {
		myTransform = transform;
	}
	
	void OnEnable () {
		GlobalStuff.GameStarted += HandleGameStarted;	
	}
	
	void OnDisable () {
		
		GlobalStuff.GameStarted -= HandleGameStarted;		
	}
	
	void HandleGameStarted (){
		StartCoroutine(CheckHeight(5));
	}
	
	IEnumerator CheckHeight(float delay){
		yield return new WaitForSeconds(delay);
		while(true){
			if (myTransform.position.y<0.175f){
				myTransform.position = new Vector3(myTransform.position.x, 0.175f, myTransform.position.z);
            }else if (myTransform.position.y > 80)
            {
				myTransform.position = new Vector3(myTransform.position.x, 80, myTransform.position.z);
			}
			// Resuming on WaitForFixedUpdate runs the clamp once per physics step.
			yield return new WaitForFixedUpdate();	
		}
		
	}
	
}
