/*
 * On any collision, plays a random impact sound whose volume drops linearly with distance to the
 * skier and reaches zero at 80 units.
 */
using UnityEngine;

public class TreeImpactSound : MonoBehaviour
{

	Transform myTransform;
	
	public AudioClip[] impactSounds;
	
	void Awake ()
	{
		myTransform = transform;
	}
	
	void OnCollisionEnter (Collision collision)
	{
		// For example, at 20 units the volume is (80-20)/80 = 0.75, which is then halved to 0.375.
		float volume = Mathf.Max(Mathf.Min(1f, (80f-Vector3.Distance(myTransform.position, GlobalStuff.instance.skierTransform.position))/80f), 0f);
		volume *= 0.5f;
		MonophonicTracks.instance.Play(impactSounds[Random.Range(0, impactSounds.Length)], 3, RandomExt.RandomFloatBetween(0.8f, 1.2f), volume);
	}
	
}
