/*
 * Explode plays a pitch-varied sound, sets exploding, pushes the rigidbody up and forward in its
 * own local space, and despawns the object to the pool two seconds later. Init, also run from
 * Start, clears exploding, resets onIce on this object's physics properties and rerolls
 * rotationRandom.
 */
using UnityEngine;
using System.Collections;

public class ExplodePaco : MonoBehaviour {
    public AudioClip explodeSound;
	Transform myTransform;
    FakeSlope fakeSlope;
    Collider[] colliders;
    FollowPlayer followPlayer;
    Rigidbody myRigidbody;
    SkierPhysicsProperties skierPhysicsProperties;
    Vector3 rotationRandom;
    public bool exploding;
	void Awake () {
		myTransform = transform;
        colliders = GetComponents<Collider>();
        fakeSlope = GetComponent<FakeSlope>();
        followPlayer = GetComponent<FollowPlayer>();
        myRigidbody = rigidbody;
        skierPhysicsProperties = GetComponent<SkierPhysicsProperties>();
	}
    void Start() {
        Init();
    }
    public void Init()
    {
        exploding = false;
        skierPhysicsProperties.onIce=0;
        float amp=1000;
        rotationRandom = new Vector3(Random.value, Random.value, Random.value)*amp;
        
        
    }
    public void Explode()
    {
        StartCoroutine(JumpAndDespawn());
    }
    IEnumerator JumpAndDespawn()
    {
        MonophonicTracks.instance.Play(explodeSound, 8, RandomExt.RandomFloatBetween(0.6f, 1.4f));
        exploding = true;
        // With no ForceMode given this is a regular force, so over one physics step its effect
        // scales with the step length and the body's mass.
        myRigidbody.AddRelativeForce(new Vector3(0, 15000, 5000));
        yield return new WaitForSeconds(2);

        SmartPool.Despawn(this.gameObject);
    }
}
