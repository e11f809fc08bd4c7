/*
 * Despawns to the pool once none of Points lies inside the shared camera test, rechecked every 0.1
 * to 0.4 seconds from Start.
 */
using UnityEngine;
using System.Collections;

public class DespawnOutOfFrustrumPoints : MonoBehaviour {
	public Transform[] Points;
	// Use this for initialization
	void Start () {
		Init();	
	}
	
	void Init () {
		StopCoroutine("DestroyOutOfFrustrumCoroutine");
		StartCoroutine(DestroyOutOfFrustrumCoroutine());	
	}
	
	IEnumerator DestroyOutOfFrustrumCoroutine(){
		while(true){	
			// An empty Points array leaves this true, so the first check despawns.
			bool OutOfFrustum=true;
			for( int i=0; i<Points.Length; i++ ){
				if (GlobalStuff.instance.pointInFrustrumPlanesOut.PointInCamera(Points[i].position) ){
					OutOfFrustum=false;
					break;
				}
			}
			if (OutOfFrustum)
				SmartPool.Despawn(this.gameObject);	
			yield return new WaitForSeconds(0.1f + Random.value*0.3f);
		}
	}
}
