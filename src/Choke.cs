/*
 * At Start and on every disable, resets to zero velocity and a -90 yaw with navigation on.
 * Touching a Player or PacoFollower stops navigation and walking, throws the object up with spin
 * and plays the horse clip.
 */
using UnityEngine;

public class Choke : MonoBehaviour
{
	public AudioClip horseClip;

	void Start ()
	{
		Init ();
	}

	void OnDisable ()
	{
		Init ();	
	}

	void Init ()
	{
		rigidbody.velocity = Vector3.zero;
		rigidbody.rotation = Quaternion.Euler (0, -90, 0);
		GetComponent<NavigateToTarget> ().enabled = true;
	}

	void OnCollisionEnter (Collision collision)
	{
		if (collision.gameObject.tag == "Player" || collision.gameObject.tag == "PacoFollower")
		{
			GetComponent<NavigateToTarget> ().enabled = false;
			GetComponent<AutoAnimateNPC> ().walking = false;
			rigidbody.AddRelativeForce (new Vector3 (0, 40, 0), ForceMode.Impulse);
			rigidbody.AddRelativeTorque (new Vector3 (100, 0, 100), ForceMode.Impulse);
			MonophonicTracks.instance.Play(horseClip, 1, RandomExt.RandomFloatBetween(0.8f, 1.2f));
		}
	}
}
