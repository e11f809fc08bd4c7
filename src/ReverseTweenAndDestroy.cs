/*
 * Waits `delay`, plays the show tween in reverse, then destroys the object.
 */
using UnityEngine;
using System.Collections;

public class ReverseTweenAndDestroy : MonoBehaviour {
	public UITweener showTween;
	public float delay = 5;
	
	IEnumerator Start () {
		yield return new WaitForSeconds(delay);
		showTween.PlayReverse();
		// It waits out the tween's own delay plus its duration, so the reverse tween finishes
		// first.
		yield return new WaitForSeconds(showTween.duration + showTween.delay);
		GameObject.Destroy(gameObject);
	}
}
