/*
 * Applies a downhill pull each physics step while playing, off ice and without turbo: velocity
 * gains a ground-plane push opposite the forward axis, weighted by how directly the yaw faces z,
 * then is damped. PacoFollower-tagged objects scale the pull by distance to the skier.
 */
using UnityEngine;

public class FakeSlope : MonoBehaviour {
	public float slopeSpeed;
	float currentSlopeSpeed;
	Transform myTransform;
	Rigidbody myRigibody;
	SkierPhysicsProperties skierPhysicsProperties;
    GroundCheck myGroundCheck;
	void Awake () {
		myTransform  = transform;
		myRigibody = this.GetComponent<Rigidbody>();
		skierPhysicsProperties = GetComponent<SkierPhysicsProperties>();
		currentSlopeSpeed = slopeSpeed;
        myGroundCheck = GetComponent<GroundCheck>();
	}
	
	void FixedUpdate () {
		if (tag=="PacoFollower"){
			float distance = Vector3.Distance(GlobalStuff.instance.skierTransform.position,myTransform.position);
			float ratio = Mathf.Min(GlobalStuff.instance.skierPhysicsProperties.distance/1500,1);
			// Skier distance 0 and 25 units apart gives 0.5, clamped up to 0.9; skier distance
			// 1500 or more and 50 apart gives 2, clamped to 1.5.
			float multiplier = Mathf.Min(Mathf.Max(distance/(50 - 25 * ratio),0.9f),1.5f);
			currentSlopeSpeed = slopeSpeed * multiplier;
		}
        if ((GlobalStuff.instance.gameStatus == "playing") && (skierPhysicsProperties.onIce==0) && (!skierPhysicsProperties.turbo))
        {
            {
                float angle = -myTransform.rotation.eulerAngles.y;
                // Yaw 60 gives about 0.71; within roughly 5° of sideways it drops under 0.3 and is
                // zeroed.
                float efficiency=Mathf.Pow(Mathf.Abs(Mathf.Cos(angle*Mathf.Deg2Rad)), 0.5f);
                if (efficiency < 0.3f)
                {
                    efficiency = 0;
                }
                if (!myRigibody.isKinematic)
                {
                    Vector3 force = -myTransform.forward * currentSlopeSpeed * efficiency;
                    myRigibody.velocity += new Vector3(force.x, 0, force.z) * Time.deltaTime * 4;
                    myRigibody.velocity *= 0.971f;
                }
            }
			
		}
	}
}
