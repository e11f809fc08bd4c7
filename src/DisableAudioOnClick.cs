/*
 * The first click deactivates all listed objects; the flag then stays false, so later clicks do
 * nothing.
 */
using UnityEngine;

public class DisableAudioOnClick : MonoBehaviour {
	public GameObject[] objectsToDisable;
	bool audioEnabled=true;
	void OnClick(){
		if (audioEnabled){ 
			audioEnabled=!audioEnabled;
			for (int i=0; i<objectsToDisable.Length; i++){
				objectsToDisable[i].SetActive(audioEnabled);
			}
		}
	}
}
