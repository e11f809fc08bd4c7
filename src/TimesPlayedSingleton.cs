/*
 * Keeps the first instance alive across scene loads and uses it to count plays: each later copy
 * increments timesPlayed and destroys itself. The first instance hides loaderStandar, while copies
 * hide loaderMego.
 */
using UnityEngine;

public class TimesPlayedSingleton : MonoBehaviour
{
	static public TimesPlayedSingleton instance = null;
	
	static public int timesPlayed;
	
	public GameObject loaderMego;
	public GameObject loaderStandar;
	
	void Awake ()
	{
		if(instance == null)
		{
			instance = this;
			DontDestroyOnLoad(gameObject);
			timesPlayed = 0;
			loaderStandar.SetActive(false);
		}
		else
		{
			timesPlayed++;
			
			Destroy(gameObject);
			loaderMego.SetActive(false);
		}
	}
}
