/*
 * Init spawns 70 objects from the pool named by poolName, places each at a random angle and a
 * random radius up to 200 units around this object at its height, then sends each one Init.
 */
using UnityEngine;

public class SpawnHorses : MonoBehaviour
{
	Transform myTransform;
	public string poolName = "Horse";
	
	void Awake()
	{
		myTransform = transform;	
	}
	
	public void Init()
	{
		SpawnHorsesCoroutine();
	}
	
	void SpawnHorsesCoroutine()
	{
		for(int i = 0; i < 70; i++)
		{
	        GameObject go = SmartPool.Spawn(poolName);

			// A failed spawn is logged and skipped, so fewer than 70 may appear.
			if(go == null)
			{
			   print(poolName+" pooled object null");
			   continue;
			}

	        float ang = Random.value * 2 * Mathf.PI;
	        float radius = Random.value * 200;
			
	        Vector3 pos = myTransform.position + new Vector3(radius * Mathf.Sin(ang), 0, radius * Mathf.Cos(ang));
	        go.transform.position = pos;
			
			go.BroadcastMessage("Init");
		}
	}
	
}
