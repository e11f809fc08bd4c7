/*
 * Spins the object by `vel` degrees per second on each local axis.
 */
using UnityEngine;

public class SelfRotate : MonoBehaviour {
	private Transform myTransform;
	public Vector3 vel = Vector3.zero;

	void Awake () {
		myTransform = transform;
	}
	
	void Update () {
		myTransform.Rotate(vel.x * Time.deltaTime, vel.y * Time.deltaTime, vel.z * Time.deltaTime);
	}
}
