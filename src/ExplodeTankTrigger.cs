/*
 * Launches an entering player or follower back and up, spawns an initialised explosion here, and
 * despawns the parent to the pool.
 */
using UnityEngine;

public class ExplodeTankTrigger : MonoBehaviour {
	public GameObject explosionPrefab;
	void OnTriggerEnter(Collider other) {
		if((other.tag == "Player") || (other.tag == "PacoFollower")){
			other.transform.rotation = Quaternion.identity;
			// The x part is -24 + 48 × Random.value, so it lies between -24 and 24.
			other.rigidbody.velocity = Vector3.back*180+Vector3.up*80+(Vector3.left*24+Vector3.right*48*Random.value);
			GameObject explosion = Instantiate(explosionPrefab) as GameObject;
			explosion.transform.position = transform.position;
			explosion.BroadcastMessage("Init");
            SmartPool.Despawn(transform.parent.gameObject);
		}
	}
}
