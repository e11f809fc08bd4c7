using UnityEngine;

/// <summary>
/// While enabled, spawns an element from its pool every delay seconds at a random spot on the
/// floor ahead of the skier (runs go toward -z).
/// </summary>
public class RandomElementsGenerator : MonoBehaviour {
	public string poolName = "Ammo";
	public float delay = 4f;
	public float distanceAhead = 150f;
	public float spread = 40f;
	float timer;

	void Update () {
		timer += Time.deltaTime;
		if (timer < delay)
			return;
		timer -= delay;
		GameObject go = SmartPool.Spawn(poolName);
		if (go == null)
			return;
		Vector3 skier = GlobalStuff.instance.skierTransform.position;
		go.transform.position = new Vector3(skier.x + Random.Range(-spread, spread), 0, skier.z - distanceAhead);
		go.BroadcastMessage("Init", SendMessageOptions.DontRequireReceiver);
	}
}
