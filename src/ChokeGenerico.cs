/*
 * Knocks this object's rigidbody upward and spins it when the player or a follower hits it, plays
 * a pitch-varied sound, broadcasts the hitter's tag to its own hierarchy and sets choked; Init
 * clears choked and all motion for reuse.
 */
using UnityEngine;

public class ChokeGenerico : MonoBehaviour {
	public AudioClip sound;
	public bool choked;
	Rigidbody myRigidbody;
	public float impulseAmp=1;
	
	void Awake(){
		myRigidbody = rigidbody;
	}
	void Init(){
		choked = false;
		myRigidbody.velocity = Vector3.zero;
		myRigidbody.angularVelocity = Vector3.zero;
	}
	void OnCollisionEnter(Collision collision) {
		// Colliders on layer 9 are skipped whatever their tag.
		if (collision.gameObject.layer!=9)
		if ((collision.gameObject.tag=="Player")|| (collision.gameObject.tag=="PacoFollower")){
			myRigidbody.AddForce(new Vector3(0,40,0)*impulseAmp, ForceMode.Impulse);
			myRigidbody.AddRelativeTorque(new Vector3(100,0,100)*impulseAmp, ForceMode.Impulse);
			MonophonicTracks.instance.Play(sound,2,RandomExt.RandomFloatBetween(0.8f,1.2f));
			this.BroadcastMessage("CollisionFrom",(collision.gameObject.tag), SendMessageOptions.DontRequireReceiver);
			
			choked = true;
		}
	}
}
