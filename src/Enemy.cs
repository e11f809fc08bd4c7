/*
 * While enabled, checks every 1 to 2 seconds and despawns the object to the pool once its height
 * exceeds the skier's by over 50 units; disabling stops the loop.
 */
using UnityEngine;
using System.Collections;

public class Enemy : MonoBehaviour {
	Transform myTransform;
	void Awake(){
		myTransform = transform;
	}
	void OnEnable(){
		StartCoroutine(CheckIfPool());
	}
	void OnDisable(){
		StopAllCoroutines();
	}
	IEnumerator CheckIfPool(){
		while(true){
			if (myTransform.position.y>GlobalStuff.instance.skier.transform.position.y + 50){
				SmartPool.Despawn(this.gameObject);
			}
			yield return new WaitForSeconds(1 + Random.value);
		}
	}
}
