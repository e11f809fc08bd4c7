/*
 * Counts player entries into ice triggers in the shared counter. The exact match awards
 * achievement 11 once, on the fifteenth entry.
 */
using UnityEngine;

public class IceCounter : MonoBehaviour
{
	public IceCounter ()
	{
	}
	
	void OnTriggerEnter (Collider other)
	{	
		if (other.tag == "Player") {
			GlobalStuff.instance.iceCounter++;
			if(GlobalStuff.instance.iceCounter == 15) {
				MessageboxManager.instance.NewAchivement(11);
			}
		}
	}
}
