using UnityEngine;
using System.Collections;

public class ScaleLerp : MonoBehaviour {
	public Vector3 from, to;
	public float smooth = 5;
	private Transform myTransform;
	
	void Awake () {
		myTransform = transform;
	}
	
	public void Play(){
		// Every Play restarts from 'from' instead of stacking two lerps.
		StopAllCoroutines();
		StartCoroutine(Scale());
	}
	
	IEnumerator Scale(){
		myTransform.localScale = from;
		float t = Time.realtimeSinceStartup;
		// Eases toward 'to' and stops within 0.01 of it, without snapping exactly onto it. It steps by
		// real time, as the busted screen plays while the game is stopped.
		while(Vector3.Distance(myTransform.localScale,to) > 0.01f){
			myTransform.localScale = Vector3.Lerp(myTransform.localScale, to,(Time.realtimeSinceStartup - t) * smooth);
			t = Time.realtimeSinceStartup;
			yield return new WaitForEndOfFrame();
		}
	}
}
