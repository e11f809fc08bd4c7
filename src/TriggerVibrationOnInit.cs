/*
 * Vibrates the handheld device when this object receives the Init message.
 */
using UnityEngine;

public class TriggerVibrationOnInit : MonoBehaviour
{
	
	void Init()
	{
		Handheld.Vibrate();
	}
	
}
