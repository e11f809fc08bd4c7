/*
 * Fades the audio source up while the player is inside this trigger and down after it leaves.
 */
using UnityEngine;

public class CrowdSound : MonoBehaviour {
	bool onTrigger;
	AudioSource audioSource;
	void Awake(){
		audioSource = GetComponent<AudioSource>();
	}
	void OnTriggerEnter(Collider other) {
		if(other.tag=="Player"){
			onTrigger = true;		
		}
	}
	void OnTriggerExit(Collider other) {
		if(other.tag=="Player"){
			onTrigger = false;		
		}
	}
	void Update(){
		if (onTrigger){
			// At 60 fps each frame closes about 3% of the gap to the target volume.
			audioSource.volume = Mathf.Lerp(audioSource.volume, 1, Time.deltaTime*2);
		}else{
			audioSource.volume = Mathf.Lerp(audioSource.volume, 0, Time.deltaTime*2);
		}			
	}
}
