/*
 * On the Init message, restores identity world rotation and unit local scale, undoing any earlier
 * rotation or scale.
 */
using UnityEngine;

public class InitResetTransform : MonoBehaviour
{
	public void Init()
	{
		transform.rotation = Quaternion.identity;
		transform.localScale = Vector3.one;
	}
}
