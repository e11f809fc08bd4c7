/*
 * With upgrade 3 bought, a colliding Player is set upright and launched 75 back and 30 up. Its
 * sideways speed is -12 plus 24 times a random value, giving -12 to +12, and an explosion spawns
 * at this object.
 */
using UnityEngine;

public class ChokeExplodeHorse : MonoBehaviour {

	public GameObject explosionPrefab;

	void OnCollisionEnter(Collision collision){
		if (PlayerPrefs.GetInt("upgrade-3-bought") == 1 && collision.gameObject.tag == "Player"){
			collision.gameObject.transform.rotation = Quaternion.identity;
			collision.gameObject.rigidbody.velocity = Vector3.back * 75 + Vector3.up * 30 + (Vector3.left * 12 + Vector3.right * 24 * Random.value);
			GameObject newExplosion = Instantiate(explosionPrefab) as GameObject;
			newExplosion.transform.position = transform.position;
			newExplosion.BroadcastMessage("Init");
		}
	}
}
