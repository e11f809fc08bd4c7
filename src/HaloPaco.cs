/*
 * Lights the halo objects one at a time in a loop. Each is on for delay seconds and off for delay
 * seconds, then the next one takes its turn, wrapping at the end.
 */
using UnityEngine;
using System.Collections;

public class HaloPaco : MonoBehaviour
{
	public GameObject[] HalosStatuses;
	public float delay = 0.3f;
	
	void Start ()
	{	
		Init();
	}

	void Init()
	{
		for(int i=0; i < HalosStatuses.Length; i++)
		{
			HalosStatuses[i].SetActive(false);
		}
		
		StartCoroutine(HaloSwitches());
	}

	IEnumerator HaloSwitches()
	{
		int i = 0;
		while(true)
		{
			// When i is 0 the previous index wraps to the last element. The array needs at least
			// one element.
			int before = i == 0 ? HalosStatuses.Length - 1 : i - 1;
			HalosStatuses[i].SetActive(true);
			HalosStatuses[before].SetActive(false);
			yield return new WaitForSeconds(delay);
			HalosStatuses[i].SetActive(false);
			yield return new WaitForSeconds(delay);
			i = i + 1 == HalosStatuses.Length ? 0 : i + 1;
		}
	}
}
