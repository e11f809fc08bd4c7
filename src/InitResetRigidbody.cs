/*
 * On the Init message, clears the rigidbody's linear and angular velocity, so the object starts at
 * rest.
 */
using UnityEngine;

public class InitResetRigidbody : MonoBehaviour
{
	void Init()
	{
		rigidbody.velocity = Vector3.zero;
		rigidbody.angularVelocity = Vector3.zero;
	}
}
