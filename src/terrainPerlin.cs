/*
 * At start, scatters copies of terrain over a 250 by 250 area. It steps through a 10 by 10 noise
 * grid in jittered steps of about 0.24 and places a copy with a random turn and scale wherever the
 * seeded Perlin noise is above 0.615.
 */
using UnityEngine;

public class terrainPerlin : MonoBehaviour {

	public GameObject terrain;
	
	public float xseed;
	public float yseed;
	
	Quaternion rot = Quaternion.Euler (0,0,0);

	void Start () {
		for(float x = 0; x < 10; x += RandomExt.RandomFloatBetween(0.23f, 0.25f))
		{
			for(float y = 0; y < 10; y += RandomExt.RandomFloatBetween(0.23f, 0.25f))
			{
				if(Mathf.PerlinNoise(x+xseed, y+yseed) > 0.615f)
				{
					GameObject go = Instantiate(terrain, new Vector3(x*25, 0, y*25), Quaternion.Euler(0, Random.Range(0, 360), 0)) as GameObject;
					go.transform.localScale = Vector3.one*RandomExt.RandomFloatBetween(0.5f, 1f);
				}
			}
		}
	}
}
