/*
 * On Init, shifts position by randomMaxVector times one random factor in -1 to 1, so the offset
 * always lies along that vector.
 */
using UnityEngine;

public class RandomizePositionOnInit : MonoBehaviour {

	Transform myTransform;
	public Vector3 randomMaxVector = Vector3.one;

	void Awake(){
		myTransform = transform;
	}

	void Init(){
		myTransform.position += -randomMaxVector + Random.value * 2 * randomMaxVector;
	}
}
