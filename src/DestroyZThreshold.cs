/*
 * Destroys the object once its z exceeds the skier's by more than zThreshold, rechecked every 0.1
 * to 0.4 seconds from Start.
 */
using UnityEngine;
using System.Collections;

public class DestroyZThreshold : MonoBehaviour {

	Transform myTransform;
	public float zThreshold=300;
	
	void Awake () {
		myTransform = this.transform;	
	}
	
	void Start () {
		Init();	
	}
	
	void Init () {
		StopAllCoroutines();
		StartCoroutine(DestroyOutOfFrustrumCoroutine());	
	}

	IEnumerator DestroyOutOfFrustrumCoroutine(){
		while(true){	
			// With the default 300 and the skier at z 100, anything past z 400 is destroyed.
			if(myTransform.position.z - GlobalStuff.instance.skierTransform.position.z>zThreshold)
				Destroy(this.gameObject);
			yield return new WaitForSeconds(0.1f + Random.value*0.3f);
		}
	}
}
