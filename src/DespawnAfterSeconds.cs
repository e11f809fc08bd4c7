/*
 * Returns the object to the pool a set time after each enable; re-enabling restarts the timer.
 */
using UnityEngine;
using System.Collections;

public class DespawnAfterSeconds : MonoBehaviour {

	public float seconds=5;

	void OnEnable(){
		StopAllCoroutines();
		StartCoroutine(DespawnDelayed(seconds));
	}
	
	IEnumerator DespawnDelayed(float delay){
		yield return new WaitForSeconds(delay);
		SmartPool.Despawn(this.gameObject);
	}
}
