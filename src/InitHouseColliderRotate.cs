/*
 * On the Init message, sets the local yaw to a random angle between 175 and 185 degrees.
 */
using UnityEngine;

public class InitHouseColliderRotate : MonoBehaviour 
{
	void Init()
	{
		this.transform.localRotation = Quaternion.Euler(0, 175 + Random.value * 10, 0);	
	}
}
