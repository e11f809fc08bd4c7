/*
 * Turns off vsync and caps the frame rate at 60.
 */
using UnityEngine;

public class TargetFramerate : MonoBehaviour {

	void Awake(){
		QualitySettings.vSyncCount = 0;
		Application.targetFrameRate = 60;
	}
}
