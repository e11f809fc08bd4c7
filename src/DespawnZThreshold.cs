/*
 * Despawns to the pool once z exceeds the skier's z by more than zThreshold, rechecked every 0.1
 * to 0.4 seconds after Init.
 */
using UnityEngine;
using System.Collections;

public class DespawnZThreshold : MonoBehaviour {

	Transform myTransform;
	public float zThreshold=300;
	
	void Awake () {
		myTransform = this.transform;	
	}
	
	void Init () {
		StopCoroutine("DestroyOutOfFrustrumCoroutine");
		StartCoroutine(DestroyOutOfFrustrumCoroutine());	
	}

	IEnumerator DestroyOutOfFrustrumCoroutine(){
		while(true){	
			// Object at z 450 and skier at z 100 gives 350, over the default 300, so it despawns.
			if(myTransform.position.z - GlobalStuff.instance.skierTransform.position.z>zThreshold)
				SmartPool.Despawn(this.gameObject);
			yield return new WaitForSeconds(0.1f + Random.value*0.3f);
		}
	}
}
