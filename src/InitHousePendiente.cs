/*
 * On the Init message, sets the world rotation to a fixed 20-degree tilt about X, replacing any
 * earlier rotation.
 */
using UnityEngine;

public class InitHousePendiente : MonoBehaviour {

	void Init () {
		this.transform.rotation = Quaternion.Euler(20, 0, 0);
	}
}
