/*
 * On Play, counts a label up from zero to the run's distance, or to its coin value when mts is
 * false. It advances in WaitForRealTime steps with a tick sound, then plays the bought sound and
 * shows the exact total.
 */
using UnityEngine;
using System.Collections;

public class AnimateOnPlayMessage : MonoBehaviour {

	UILabel label;
	public bool mts = true;
	public AudioClip tick;
	int targetNumber;

	void Awake(){
		label = GetComponent<UILabel>();
	}

	void Play(){
		targetNumber = mts ? (int)GlobalStuff.instance.skierPhysicsProperties.distance : GlobalStuff.MetersToCoins(GlobalStuff.instance.skierPhysicsProperties.distance);
		StartCoroutine(AnimateNumber());
	}

	IEnumerator AnimateNumber(){
		label.text = (mts ? string.Empty : "+ ") + "0" + (mts ? " mts" : string.Empty);
		// For example, distance 1200 gives 5*(1+2)=15 steps of 0.05 s.
		int sections = 5 * (1 + (int)(GlobalStuff.instance.skierPhysicsProperties.distance / 500));
		float delta = (float)targetNumber / sections;
		for (int i = 0; i < sections; i++){
			yield return StartCoroutine(CoroutineUtilities.WaitForRealTime(0.05f));
			label.text = (mts ? string.Empty : "+ ") + (i * delta).ToString("N0") + (mts ? " mts" : string.Empty);
			if (tick != null){
				MonophonicTracks.instance.Play(tick, 1);
			}
		}
		MonophonicTracks.instance.Play(GlobalStuff.instance.bought, 1);
		// The loop shows at most (sections-1)*delta, one delta short, so this line sets the exact
		// total.
		label.text = (mts ? string.Empty : "+ ") + targetNumber.ToString("N0") + (mts ? " mts" : string.Empty);
	}
}
