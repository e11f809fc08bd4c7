/*
 * Destroys the object it sits on once `delay` seconds have passed since Start.
 */
using System.Collections;
using UnityEngine;

public class DestroyDelayed : MonoBehaviour {
	public float delay;

	void Start() {
		StartCoroutine(SelfDestroy(delay));
	}

	private IEnumerator SelfDestroy(float delay) {
		yield return new WaitForSeconds(delay);
		Destroy(gameObject);
	}
}
