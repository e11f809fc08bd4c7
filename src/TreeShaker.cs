/*
 * Shake rocks the object about z with a sine of speed vel and amplitude amp, fading linearly to
 * zero over duration seconds, and a new Shake restarts the fade.
 */
using UnityEngine;
using System.Collections;

public class TreeShaker : MonoBehaviour {
		
	Transform myTransform;
	public float duration = 1;
	public float amp = 5;
	public float vel = 2;
	
	void Awake ()
	{
		myTransform = transform;	
	}
	
	public void Shake ()
	{
		StopAllCoroutines();
		StartCoroutine(ShakeCoroutine());
	}
	
	IEnumerator ShakeCoroutine ()
	{
		float t0 = Time.time;
		float delta;
		do
		{
			delta = Time.time - t0;	
			// For example, with duration 1 and delta 0.25, r is 0.75.
			float r = Mathf.Abs((duration-delta)/duration);
			
			myTransform.rotation = Quaternion.Euler(myTransform.rotation.eulerAngles.x, myTransform.rotation.eulerAngles.y, Mathf.Sin(Time.time*vel)*amp*r);
			
			yield return new WaitForEndOfFrame();
		}while(delta < duration);
		
	}
	
	
}
