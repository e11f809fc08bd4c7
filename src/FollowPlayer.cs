/*
 * While grounded, smoothly turns the object to face away from a point level with it at the skier's
 * x and the lesser of the two z values.
 */
using UnityEngine;

public class FollowPlayer : MonoBehaviour {
	Transform myTransform;
    GroundCheck myGroundCheck;
    public float rotationSmoothLerp = 2;
	void Awake () {
		myTransform = transform;
        myGroundCheck = GetComponent<GroundCheck>();
	}
	
	void FixedUpdate () {
        if (myGroundCheck.grounded)
        {
            Vector3 relativePos = myTransform.position - new Vector3(GlobalStuff.instance.skierTransform.position.x, myTransform.position.y, Mathf.Min(GlobalStuff.instance.skierTransform.position.z, myTransform.position.z));
            Quaternion rotation =  Quaternion.Lerp (myTransform.rotation, Quaternion.LookRotation (relativePos), Time.deltaTime * rotationSmoothLerp);
            myTransform.rotation = rotation;
        }
        // Grows even while airborne; 1000 steps add 0.3.
        rotationSmoothLerp += 0.0003f;
	}
}
