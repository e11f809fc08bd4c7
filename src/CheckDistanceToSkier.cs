/*
 * Each physics step, measures this object's distance to the skier. Inside bustedThreshold, unless
 * this object is on ice or exploding, it spends the one-time upgrade-1 second chance by exploding
 * every PacoFollower and spawning an explosion here; otherwise it marks the run busted. Beyond
 * despawnTreshold it returns itself to SmartPool.
 */
using UnityEngine;

public class CheckDistanceToSkier : MonoBehaviour {
	
	Transform myTransform;
	SkierPhysicsProperties skierPhysicsProperties;
	public GameObject explosionPrefab;
	ExplodePaco explodePaco;

	public float bustedThreshold = 5;
	public float despawnTreshold = 300;

	void Awake(){
		myTransform = this.transform;
		skierPhysicsProperties = GetComponent<SkierPhysicsProperties>();
		explodePaco = GetComponent<ExplodePaco>();
		// Every Awake of this component clears the shared second-chance flag.
		GlobalStuff.instance.usedSecondChance = false;
	}

	void FixedUpdate(){
		float d = Vector3.Distance(GlobalStuff.instance.skierTransform.position, myTransform.position);
		// onIce and exploding come from this object's own components, not the skier's.
		if (d < bustedThreshold && skierPhysicsProperties.onIce == 0 && !explodePaco.exploding){
			if (PlayerPrefs.GetInt("upgrade-1-bought") == 1 && !GlobalStuff.instance.usedSecondChance){
				GlobalStuff.instance.usedSecondChance = true;
				MessageboxManager.instance.NewMessagebox(PlayerPrefs.GetString("upgrade-1-name") + " used", "That was close!", "upgrade-1");
				GameObject[] spawnedPacos = GameObject.FindGameObjectsWithTag("PacoFollower");
				foreach (GameObject p in spawnedPacos){
					p.BroadcastMessage("Explode", SendMessageOptions.DontRequireReceiver);
				}
				GameObject newExplosion = Instantiate(explosionPrefab) as GameObject;
				newExplosion.transform.position = myTransform.position;
				newExplosion.BroadcastMessage("Init");
			}else{
				GlobalStuff.instance.busted = true;
			}
		}else if (d > despawnTreshold){
			SmartPool.Despawn(gameObject);
		}
	}
}
