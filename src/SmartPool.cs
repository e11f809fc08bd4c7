using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// A named pool of copies of a prefab. Spawn switches a free copy on; Despawn switches it off again.
/// Past size, exceededMode decides: grow, give null, or take back the oldest copy in use.
/// </summary>
public class SmartPool : MonoBehaviour {
	public string poolName;
	public GameObject prefab;
	public int size = 10;
	public PoolExceededMode exceededMode = PoolExceededMode.Ignore;

	static Dictionary<string, SmartPool> pools = new Dictionary<string, SmartPool>();
	static Dictionary<GameObject, SmartPool> owners = new Dictionary<GameObject, SmartPool>();
	List<GameObject> copies = new List<GameObject>();
	// Copies handed out, oldest first.
	List<GameObject> inUse = new List<GameObject>();

	void Awake () {
		pools[poolName] = this;
		for (int i = 0; i < size; i++){
			NewCopy();
		}
	}

	void OnDestroy () {
		if (pools.ContainsKey(poolName) && pools[poolName] == this)
			pools.Remove(poolName);
		foreach (GameObject go in copies)
			owners.Remove(go);
	}

	GameObject NewCopy () {
		GameObject go = Instantiate(prefab) as GameObject;
		go.transform.parent = transform;
		go.SetActive(false);
		copies.Add(go);
		owners[go] = this;
		return go;
	}

	public static GameObject Spawn (string poolName) {
		SmartPool pool;
		if (!pools.TryGetValue(poolName, out pool)){
			Debug.LogWarning("No pool named " + poolName);
			return null;
		}
		GameObject go = pool.copies.Find(c => !c.activeSelf);
		if (go == null){
			if (pool.exceededMode == PoolExceededMode.StopSpawning)
				return null;
			if (pool.exceededMode == PoolExceededMode.ReUse && pool.inUse.Count > 0){
				go = pool.inUse[0];
				// Switched off first so it gets OnDisable and OnEnable like a fresh spawn.
				go.SetActive(false);
			}else{
				go = pool.NewCopy();
			}
		}
		pool.inUse.Remove(go);
		pool.inUse.Add(go);
		go.SetActive(true);
		return go;
	}

	public static void Despawn (GameObject go) {
		SmartPool pool;
		if (!owners.TryGetValue(go, out pool)){
			// Not pooled (a plain Instantiate), so it is destroyed instead.
			Destroy(go);
			return;
		}
		pool.inUse.Remove(go);
		go.SetActive(false);
		go.transform.position = pool.transform.position;
	}
}
