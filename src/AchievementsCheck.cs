/*
 * Unlocks distance achievements during a run. It loads the unlocked flags of the first five from
 * PlayerPrefs, then once a second compares the skier's distance with each threshold until busted.
 */
using UnityEngine;
using System.Collections;

public class AchievementsCheck : MonoBehaviour {

	private bool[] achMeters;
	
	void Awake(){
		achMeters = new bool[20];
	}
	
	void Start(){
		for (int i = 0; i < 5; i++){
			achMeters[i] = PlayerPrefs.GetInt("achievement-" + i + "-unlocked") == 1;
		}
		StartCoroutine(CheckAchievements());
	}
	
	IEnumerator CheckAchievements(){
		while (!GlobalStuff.instance.busted){
			for (int i = 0; i < 5; i++){
				// The threshold is 2^(i+9): 512 for i=0, doubling up to 8192 for i=4.
				if (!achMeters[i] && GlobalStuff.instance.skierPhysicsProperties.distance > Mathf.Pow(2, i + 9)){
					achMeters[i] = true;
					MessageboxManager.instance.NewAchivement(i);
				}
			}
			yield return new WaitForSeconds(1);
		}
	}
}
