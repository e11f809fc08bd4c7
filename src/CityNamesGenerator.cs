/*
 * Cycles through cityNames in order with wraparound, starting just after a random entry picked in
 * Start.
 */
using UnityEngine;

public class CityNamesGenerator : MonoBehaviour {
	public string[] cityNames;
	int index;
	// Use this for initialization
	void Start () {
		index = Random.Range(0,cityNames.Length);
	}
	
	public string GetCityName(){
		index++;
		if (index==cityNames.Length)
			index = 0;
		return cityNames[index];
	}
}
