/*
 * Pushes the rigidbody down with a constant force of 35 every physics step.
 */
using UnityEngine;

public class ApplyGravity : MonoBehaviour {

	
	private Rigidbody myRigidbody;

	void Awake(){
		myRigidbody = rigidbody;
	}

	void FixedUpdate(){
		myRigidbody.AddForce(Vector3.down * 35);
	}
}
