/*
 * After Init, checks every 0.1 to 0.4 seconds whether the position lies outside the shared camera
 * test and, if so, despawns it to the pool.
 */
using UnityEngine;
using System.Collections;

public class DespawnOutOfFrustrum : MonoBehaviour {
	Transform myTransform;
	void Awake () {	
		myTransform = transform;
	}
	
	void Init () {
		// Keeps a repeated Init from stacking loops.
		StopAllCoroutines();
		StartCoroutine(DespawnOutOfFrustrumCoroutine());
	}
	
	IEnumerator DespawnOutOfFrustrumCoroutine(){
		while(true){	
			if (!GlobalStuff.instance.pointInFrustrumPlanesOut.PointInCamera(myTransform.position))
				SmartPool.Despawn(this.gameObject);	
			yield return new WaitForSeconds(0.1f + Random.value*0.3f);
		}
	}
	
}
