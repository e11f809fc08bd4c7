using UnityEngine;

public class Baliza : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Spins about its own up axis at 300 degrees per second, whatever the frame rate.
		transform.RotateAround(transform.position, transform.up, 300 * Time.deltaTime);
	}
}
