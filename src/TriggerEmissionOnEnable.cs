/*
 * Turns emission on for the particle system on this object when the component is enabled, and off
 * when it is disabled.
 */
using UnityEngine;

public class TriggerEmissionOnEnable : MonoBehaviour
{

	ParticleSystem ps;
	
	void Awake ()
	{
		ps = GetComponent<ParticleSystem>();
	}
	
	void OnEnable ()
	{
		ps.enableEmission = true;
	}
	
	void OnDisable ()
	{
		ps.enableEmission = false;
	}
}
