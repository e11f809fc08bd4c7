/*
 * Each frame, sets GlobalStuff wind to slowly changing Perlin noise mapped to roughly -1 to 1,
 * read from a random row chosen at start.
 */
using UnityEngine;

public class WindChagner : MonoBehaviour
{
	float rand;
	void Start ()
	{
		rand = Random.value*1297832f;
	}
	
	void Update ()
	{
		GlobalStuff.instance.wind = -1 + 2*Mathf.PerlinNoise(rand, Time.time*0.1f);
	}
}
