/*
 * Each frame, increases the attached TwirlEffect angle by amp units per second.
 */
using UnityEngine;

public class TwirlEffectSwitch : MonoBehaviour 
{
	
	TwirlEffect twirl;
	public float amp = 15;
	
	void Awake ()
	{
		twirl = GetComponent<TwirlEffect>();
	}
	
	void Update ()
	{
		twirl.angle += Time.deltaTime*amp;
	}
}
