/*
 * Plays a one-shot burst each time the object is enabled. After the system's duration it stops the
 * burst and sends "Despawn" to the parent.
 */
using UnityEngine;
using System.Collections;

public class ParticleSystemExploder : MonoBehaviour {
	private ParticleSystem ps;

	void Awake(){
		ps = GetComponent<ParticleSystem>();
		// Emission starts switched off, so nothing emits before the first OnEnable.
		ps.enableEmission = false;
	}
	
	void OnEnable(){
		TriggerExplosion();
	}
	
	private void TriggerExplosion(){
		ps.enableEmission = true;
		ps.Play();
		StartCoroutine(EmissionOff(ps.duration));
	}
	
	private IEnumerator EmissionOff(float delay){
		yield return new WaitForSeconds(delay);
		ps.Stop();
		ps.enableEmission = false;
		// This requires a parent with a Despawn receiver, because SendMessage is called with its
		// default options.
		gameObject.transform.parent.SendMessage("Despawn");
	}
}
