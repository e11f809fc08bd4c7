/*
 * Fades a BlurEffect in or out by stepping its iterations over about 0.2 seconds.
 */
using UnityEngine;
using System.Collections;

public class BlurEffectSwitcher : MonoBehaviour {

	BlurEffect blurEffect;
	float duration = 0.2f;

	void Awake(){
		blurEffect = GetComponent<BlurEffect>();
	}

	public void Switch(bool on){
		// Stops any running fade so two fades never overlap.
		StopAllCoroutines();
		StartCoroutine(Blur(on));
	}

	IEnumerator Blur(bool on){
		int steps = 5;
		if (on){
			blurEffect.enabled = true;
			for (int i = 0; i < steps; i++){
				blurEffect.iterations = i;
				yield return new WaitForSeconds(duration / steps);
			}
		}else{
			// Fading out starts at 5, above fade-in's last value of 4, and the effect is disabled
			// only after reaching 0.
			for (int i = steps; i >= 0; i--){
        		blurEffect.iterations = i;
        		yield return new WaitForSeconds(duration / steps);
			}
			blurEffect.enabled = false;
		}
	}
}
