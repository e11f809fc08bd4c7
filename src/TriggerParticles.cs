/*
 * Play runs the attached particle system for one cycle of its duration and then stops it and turns
 * off emission. A new Play cancels the pending stop and starts again, and Stop ends it at once.
 */
using UnityEngine;
using System.Collections;

public class TriggerParticles : MonoBehaviour {
	
	ParticleSystem ps;
	
	void Awake ()
	{
		ps = GetComponent<ParticleSystem>();
		ps.enableEmission = false;
	}
	
	public void Stop ()
	{
		StopAllCoroutines();
		ps.enableEmission = false;
		ps.Stop();
	}
	
	public void Play ()
	{
		Stop();
		StartCoroutine(PlayCoroutine());
	}
	
	IEnumerator PlayCoroutine ()
	{
		ps.enableEmission = true;
		ps.Play();
		yield return new WaitForSeconds(ps.duration);
		ps.Stop();
		ps.enableEmission = false;
	}
	
}
