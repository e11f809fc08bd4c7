/*
 * On Init, activates one randomly chosen mound, hides the rest, and turns the object to a random
 * yaw.
 */
using UnityEngine;

[RequireComponent(typeof(InitializeWithRandomness))]
public class ActivateRandomMound : MonoBehaviour {

	public GameObject[] mounds;

	Transform myTransform;

	private void Awake () {
		myTransform = transform;
	}

	void Init () {
		for(int i = 0; i < mounds.Length; i++){
			mounds[i].SetActive(false);
		}
		// Integer Random.Range excludes its maximum, so n is a valid index.
		int n = Random.Range(0, mounds.Length);
		mounds[n].SetActive(true);
		myTransform.rotation = Quaternion.Euler(0, Random.value * 360, 0);
	}
}
