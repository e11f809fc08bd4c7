/*
 * At start, scatters copies of terrain over a 300 by 300 area. It steps through a 3 by 3 noise
 * grid in jittered steps of about 0.24 and places an unrotated copy with a random scale wherever
 * the seeded Perlin noise is above 0.6.
 */
using UnityEngine;

public class waterPerlin : MonoBehaviour {

	public GameObject terrain;
	
	public float xseed;
	public float yseed;
	
	Quaternion rot = Quaternion.Euler (0,0,0);

	void Start () {
		for(float x = 0; x < 3; x += RandomExt.RandomFloatBetween(0.23f, 0.25f))
		{
			for(float y = 0; y < 3; y += RandomExt.RandomFloatBetween(0.23f, 0.25f))
			{
				if(Mathf.PerlinNoise(x+xseed, y+yseed) > 0.6f)
				{
					GameObject go = Instantiate(terrain, new Vector3(x*100, 0, y*100), rot) as GameObject;
					go.transform.localScale = Vector3.one*RandomExt.RandomFloatBetween(0.5f, 1f);
				}
			}
		}
	}
}
