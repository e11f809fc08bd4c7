/*
 * Turns off vsync so that the chosen frame-rate target takes effect.
 */
using UnityEngine;

public class SetTargetFPS : MonoBehaviour {
	public int targetFPS = 60;
	
	void Start(){
		QualitySettings.vSyncCount = 0;
		Application.targetFrameRate = targetFPS;
	}
}
