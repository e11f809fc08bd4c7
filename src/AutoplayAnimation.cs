using UnityEngine;

public class AutoplayAnimation : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Plays the default clip. An Animation component must be attached.
		GetComponent<Animation>().Play();
	}
}
