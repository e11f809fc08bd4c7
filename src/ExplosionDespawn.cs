/*
 * Init explodes followers in range via ExplodePacos, turns on emission for all child particle
 * systems, and after delay seconds turns it off and despawns the object to the pool.
 */
using UnityEngine;
using System.Collections;
public class ExplosionDespawn : MonoBehaviour {
	public float delay;
	ParticleSystem[] ps;
	ExplodePacos explodePacos;
	void Awake () {
		explodePacos = GetComponent<ExplodePacos>();
		ps = GetComponentsInChildren<ParticleSystem>();
		
	}	
	public void Init () {
		explodePacos.ExplodePacosInRatio();
		StartCoroutine(SelfDespawn(delay));
	}
	
	IEnumerator SelfDespawn(float delay) {
		foreach(ParticleSystem p in ps){
			p.enableEmission=true;
		}
		yield return new WaitForSeconds(delay);
		foreach(ParticleSystem p in ps){
			p.enableEmission=false;
		}	
		SmartPool.Despawn(this.gameObject);
	}	
}
