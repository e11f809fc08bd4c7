/*
 * At start, replaces the whole heightmap of the attached terrain with smooth Perlin noise sampled
 * every 0.01 per sample, giving normalized heights of roughly 0 to 1.
 */
using UnityEngine;

public class TerrainNoise : MonoBehaviour
{
	void Start ()
	{
		Terrain t = GetComponent<Terrain>();
		TerrainData td = t.terrainData;
		float[,] heights = new float[td.heightmapWidth, td.heightmapHeight];
		for(int x = 0; x < td.heightmapWidth; x++)
			for(int y = 0; y < td.heightmapHeight; y++)
				heights[x, y] = Mathf.PerlinNoise(x*0.01f, y*0.01f)*1f;
		
		td.SetHeights(0, 0, heights);
	}
}
