/*
 * Init spawns a random pooled ramp half of the time, placed relative to this object.
 */
using UnityEngine;

public class SpawnCasualRamp : MonoBehaviour {
	public string[] pools;
	
	void Init(){
		if(Random.value < .5f){
			GameObject go = SmartPool.Spawn(pools[Random.Range(0,pools.Length)]);
			if(go != null){
				// The ramp is placed with an x offset of −120 to +120 and z of −150.
				go.transform.position = transform.position + new Vector3(-120 + 240 * Random.value,0,-150);
				go.BroadcastMessage("Init");
			}
		}
	}
}
