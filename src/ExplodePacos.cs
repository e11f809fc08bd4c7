/*
 * Broadcasts Explode to every PacoFollower-tagged object within weaponRange of this object; more
 * than five at once also grants an achievement and slows time to 30% for one second.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ExplodePacos : MonoBehaviour {
	public float weaponRange=1;


	public void ExplodePacosInRatio(){
		GameObject[] pacos = GameObject.FindGameObjectsWithTag("PacoFollower");
		List<GameObject> pacosInRatio=new List<GameObject>();
		foreach (GameObject p in pacos){
			if (Vector3.Distance(transform.position, p.transform.position) < weaponRange){
				pacosInRatio.Add(p);
			}
		}
		// Six or more in range starts it; exactly five does not.
		if (pacosInRatio.Count > 5){
			StartCoroutine(BulletTime());
		}
		foreach (GameObject p in pacosInRatio){
			p.BroadcastMessage("Explode");
		}
	}
	
	IEnumerator BulletTime(){
		MessageboxManager.instance.NewAchivement(5);
		Time.timeScale = 0.3f;
		yield return StartCoroutine (CoroutineUtilities.WaitForRealTime (1));
		Time.timeScale = 1f;		
	}
}
