/*
 * After every Update each frame, pins the world rotation to 90 degrees about x.
 */
using UnityEngine;

public class TapAllwaysVertical : MonoBehaviour
{
	
	Transform myTransform;
	
	void Awake ()
	{
		myTransform = transform;
	}
	
	void LateUpdate ()
	{
		myTransform.rotation = Quaternion.Euler(90f, 0f, 0f);
	}
}
