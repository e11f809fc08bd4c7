using UnityEngine;
using System.Collections;

/// <summary>
/// Shakes this object for duration seconds, fading from amp to 0. Only its own offset is added and
/// removed, so other scripts can move the object meanwhile.
/// </summary>
public class CameraShaker : MonoBehaviour {
	public float duration = 0.5f;
	public float amp = 1f;
	Vector3 offset;

	public void BigShake () {
		StopAllCoroutines();
		StartCoroutine(Shake());
	}

	IEnumerator Shake () {
		float start = Time.realtimeSinceStartup;
		// Real time, so a hit that ends the run and stops time still ends its shake.
		for (float t = 0; t < duration; t = Time.realtimeSinceStartup - start){
			float a = amp * (1 - t / duration);
			transform.localPosition -= offset;
			offset = new Vector3(Random.Range(-a, a), Random.Range(-a, a), Random.Range(-a, a));
			transform.localPosition += offset;
			yield return null;
		}
		transform.localPosition -= offset;
		offset = Vector3.zero;
	}
}
