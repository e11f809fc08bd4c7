/*
 * Scatters pooled elements over a 240-unit square around this transform, with density and variety
 * that grow with the skier's distance. It uses the same grid sweep, frustum tests and spawn-once
 * record as the Perlin tree spawner. Here a cell spawns where the noise falls below a threshold of
 * distance / 1000. Farther runs also unlock later entries of poolNames, and each spawn is jittered
 * and sent Init.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class GenerateGenericElements : MonoBehaviour 
{
	public string[] poolNames;
	public float scaleRandomBetweenMin = 0.8f;
	public float scaleRandomBetweenMax = 1.2f;
	public int sections = 20;
	
	private float perlinThreshold = 0;
	private float creationThreshold = 250;
	private Transform myTransform;
	private List<Vector3> elementPositions;
	private float maxDifference = 0.01f;
	int selectedPool = 0;
	
	void Awake() {
		myTransform = transform;
		elementPositions = new List<Vector3>();
	}
	
	public void Init() {
		elementPositions.Clear();
		StopAllCoroutines();
		StartCoroutine(SpawnElements());
	}
	
	private IEnumerator SpawnElements() {
		while(true) {
			//Nivel de terrenos en distancia
			if(GlobalStuff.instance.skierPhysicsProperties.distance > 110) {
				// The threshold is recomputed on every sweep. At 300 m it is 0.3, so only cells
				// whose noise falls below 0.3 spawn. Up to 110 m the threshold is 0, which leaves
				// almost no cell passing.
				perlinThreshold = GlobalStuff.instance.skierPhysicsProperties.distance / 1000;
			}
			else {
				perlinThreshold = 0;
			}
			
			float chunkWidth = 240f;
			for(float i = 0; i < chunkWidth; i += (chunkWidth/sections)) {
				for(float j = 0; j < chunkWidth; j += (chunkWidth/sections)) {
					Vector3 newPosition = myTransform.position + new Vector3(-chunkWidth/2 + i, 0, (chunkWidth/2 - j));
					if(GlobalStuff.instance.pointInFrustrumPlanesOut.PointInCamera(newPosition) && !GlobalStuff.instance.pointInFrustrumPlanesIn.PointInCamera(newPosition) && PointInChunk(myTransform.position, newPosition) && !ElementCreatedAtPosition(new Vector3(i, j)) && PerlinElement(newPosition, perlinThreshold)) 
					{
						// One more pool unlocks every 200 m, capped at the array length. At 450 m
						// with five pools this gives (int)3.25 = 3, and Random.Range(0, 3) picks
						// pool 0, 1 or 2.
						int maxPool = (int)Mathf.Min (1+GlobalStuff.instance.skierPhysicsProperties.distance / 200, poolNames.Length);
						selectedPool = Random.Range(0, maxPool);
						
						GameObject newElement = SmartPool.Spawn(poolNames[selectedPool]);
						if(newElement == null) print(poolNames[selectedPool] + " pooled object null");
						else {
							newElement.transform.position = newPosition + new Vector3(Random.value * 10, 0, Random.value * 10);
						
							newElement.BroadcastMessage("Init", SendMessageOptions.DontRequireReceiver);
							// The record keeps grid coordinates, so a cell is skipped until the
							// next Init, even once its element is gone.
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
			if(Vector3.Distance(v, position) < maxDifference)
				return true;
		}
		return false;
	}
	
	private bool PerlinElement(Vector3 position, float threshold) {
		Vector2 newPosition = GlobalStuff.instance.randomSeedVector2 + new Vector2(position.x * 0.02f, position.z * 0.02f);
		// The comparison is the reverse of the Perlin tree spawner, so raising the threshold adds
		// elements instead of removing them.
		if(Mathf.PerlinNoise(newPosition.x, newPosition.y) < threshold)
			return true;
		return false;
	}
}
