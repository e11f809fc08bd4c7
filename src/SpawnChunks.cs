using UnityEngine;
using System.Collections;

/// <summary>
/// Spawns a pooled chunk at the centre of each 240-unit cell around the skier that GlobalStuff has
/// not seen recently.
/// </summary>
public class SpawnChunks : MonoBehaviour {

	public string poolName = "Chunk";
	public float chunkWidth = 240;

	void Start () {
		StartCoroutine(SpawnAroundSkier());
	}

	IEnumerator SpawnAroundSkier(){
		while(true){
			Vector3 skierPosition = GlobalStuff.instance.skierTransform.position;
			for(int i = -1; i <= 1; i++){
				for(int j = -1; j <= 1; j++){
					Vector3 cell = new Vector3((Mathf.Floor(skierPosition.x / chunkWidth) + i + 0.5f) * chunkWidth, 0, (Mathf.Floor(skierPosition.z / chunkWidth) + j + 0.5f) * chunkWidth);
					if(GlobalStuff.instance.AddChunkCoordinate(cell)){
						GameObject chunk = SmartPool.Spawn(poolName);
						if(chunk != null){
							chunk.transform.position = cell;
							chunk.BroadcastMessage("Init");
						}
					}
				}
			}
			yield return new WaitForSeconds(0.3f);
		}
	}
}
