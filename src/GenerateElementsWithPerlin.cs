/*
 * Keeps one pooled element type scattered over a 240-unit square centred on this transform, using
 * Perlin noise. Init picks a noise threshold, forgets earlier spawns and restarts the sweep
 * coroutine. Every 0.2 to 0.4 s, each grid cell is spawned once if it lies inside the outer
 * frustum, outside the inner one, inside the chunk and on noise above the threshold. Each spawned
 * element gets random jitter, a random scale and an Init message.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class GenerateElementsWithPerlin : MonoBehaviour 
{
	public string poolName = "Tree";
	public float perlinThresholdMin = 0.5f;
	public float perlinThresholdMax = 0.5f;
	public float scaleRandomBetweenMin = 0.8f;
	public float scaleRandomBetweenMax = 1.2f;
	public int sections = 20;
	
	private float perlinThreshold;
	private float creationThreshold = 250;
	private Transform myTransform;
	/// <summary>
	/// These are the grid coordinates (i, j) of cells already spawned since the last Init, not
	/// world positions.
	/// </summary>
	private List<Vector3> elementPositions;
	private float maxDifference = 0.01f;
	
	void Awake() {
		myTransform = transform;
		elementPositions = new List<Vector3>();
	}
	
	public void Init() {
		perlinThreshold = RandomExt.RandomFloatBetween(perlinThresholdMin, perlinThresholdMax);
		
		elementPositions.Clear();
		StopAllCoroutines();
		StartCoroutine(SpawnElements());
	}
	
	private IEnumerator SpawnElements() {
		while(true) {
			float chunkWidth = 240f;
			// The step is chunkWidth / sections, so 20 sections gives a 12-unit grid with i and j
			// running from 0 to 228.
			for(float i = 0; i < chunkWidth; i += (chunkWidth/sections)) {
				for(float j = 0; j < chunkWidth; j += (chunkWidth/sections)) {
					// The x offset runs from -120 upward and the z offset from +120 downward. With
					// the strict bounds in PointInChunk, the i = 0 column and the j = 0 row always
					// fall outside.
					Vector3 newPosition = myTransform.position + new Vector3(-chunkWidth/2 + i, 0, (chunkWidth/2 - j));
					if(GlobalStuff.instance.pointInFrustrumPlanesOut.PointInCamera(newPosition) && !GlobalStuff.instance.pointInFrustrumPlanesIn.PointInCamera(newPosition) && PointInChunk(myTransform.position, newPosition) && !ElementCreatedAtPosition(new Vector3(i, j)) && PerlinElement(newPosition, perlinThreshold))
					{
						GameObject newElement = SmartPool.Spawn(poolName);
						if(newElement == null) print(poolName + " pooled object null");
						else {
							// The offset of up to 10 units in x and z keeps the spawned elements
							// from lining up on the grid.
							newElement.transform.position = newPosition + new Vector3(Random.value * 10, 0, Random.value * 10);
							
							newElement.transform.localScale = Vector3.one * RandomExt.RandomFloatBetween(scaleRandomBetweenMin, scaleRandomBetweenMax);
							newElement.BroadcastMessage("Init", SendMessageOptions.DontRequireReceiver);
							elementPositions.Add(new Vector3(i, j, 0));
						}
					}
				}
			}
			yield return new WaitForSeconds(0.2f + Random.value * 0.2f);
		}
	}
	
	private bool PointInChunk(Vector3 chunkPosition, Vector3 point) {
		if(point.x > chunkPosition.x - 120 &&  point.x < chunkPosition.x + 120 && 
			point.z > chunkPosition.z - 120 && point.z  < chunkPosition.z + 120 ) {
			return true;
		}
		return false;
	}
	
	private bool ElementCreatedAtPosition(Vector3 position) {
		foreach(Vector3 v in elementPositions){
			// The small tolerance allows for float drift in the accumulated i and j steps.
			if(Vector3.Distance(v, position) < maxDifference)
				return true;
		}
		return false;
	}
	
	private bool PerlinElement(Vector3 position, float threshold) {
		// The noise is sampled at world position × 0.02 plus a per-game seed, so neighbouring
		// chunks sample one continuous pattern.
		Vector2 newPosition = GlobalStuff.instance.randomSeedVector2 + new Vector2(position.x * 0.02f, position.z * 0.02f);
		if(Mathf.PerlinNoise(newPosition.x, newPosition.y) > threshold)
			return true;
		return false;
	}
}
