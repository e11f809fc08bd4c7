/*
 * Keeps the object at the world offset from target measured in Start, every frame; after Explode
 * it also copies target's local rotation until Init restores the original local rotation.
 */
using UnityEngine;

public class FollowTransform : MonoBehaviour {
	public Transform target;
	Vector3 delta;
	Transform myTransform;
    Quaternion originalRotation;
    bool followRotation;

    public void Explode()
    {
        followRotation = true;
    }

    void Awake()
    {
        myTransform = transform;
        originalRotation = myTransform.localRotation;
    }

	void Start () {
		delta = this.transform.position - target.position;
	}

    public void Init()
    {
        followRotation = false;
        myTransform.localRotation = originalRotation;
    }

	void Update () {
		myTransform.position = target.position + delta;
        if (followRotation)
        {
            myTransform.localRotation = target.localRotation;
        }
	}
}
