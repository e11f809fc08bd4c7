/*
 * Pushes Player, PacoFollower or Horse tagged colliders that enter the trigger away from this
 * object with a force scaled by forceAmplifier, then plays a random pinball sound at a random
 * pitch and restarts the scale tween.
 */
using UnityEngine;

public class TirePush : MonoBehaviour
{
	Transform myTransform;
	
	public AudioClip[] pinballSounds;
	
	AudioSource audioSource;
	
	public float forceAmplifier = 10f;
	
	public TweenScale tweenScale;
	
	void Awake ()
	{
		myTransform = transform;
		audioSource = audio;
	}
	
	void OnTriggerEnter (Collider other)
	{
		if(other.tag == "Player" || other.tag == "PacoFollower" || other.tag == "Horse")
		{
			Vector3 forceDirection = other.transform.position - myTransform.position;
			// The vertical part is dropped and z is halved, so direction (0.6, 0, 0.8) gives (0.6,
			// 0, 0.4).
			Vector3 finalForce = new Vector3(forceDirection.normalized.x, 0f, forceDirection.normalized.z*0.5f);
			other.rigidbody.AddForce(finalForce*forceAmplifier);
			
			audioSource.pitch = RandomExt.RandomFloatBetween(0.8f, 1.2f);
			audioSource.PlayOneShot(pinballSounds[Random.Range(0, pinballSounds.Length)]);
			
			tweenScale.ResetToBeginning();
			tweenScale.Play(true);
		}
	}
}
