/*
 * On Init, sets slope speed to its Awake value plus distance/100 plus up to 1 random, capped at
 * 32; base 10 at distance 500 gives 15 to 16.
 */
using UnityEngine;

[RequireComponent(typeof(InitializeWithRandomness))]
public class ChangeSlope : MonoBehaviour {

	FakeSlope fakeSlope;

	float originalSlopeSpeed;
	float maxSlope = 32f;

	void Awake () {
		fakeSlope = GetComponent<FakeSlope>();
		originalSlopeSpeed = fakeSlope.slopeSpeed;
	}

	void Init () {
		fakeSlope.slopeSpeed = Mathf.Min(originalSlopeSpeed + GlobalStuff.instance.skierPhysicsProperties.distance / 100f + Random.value, maxSlope);
	}
}
