/*
 * Adds each player collision to the shared deer tally; reaching exactly 10 grants an achievement.
 */
using UnityEngine;

public class CountDeerCollision : MonoBehaviour {
	void OnCollisionEnter(Collision collision){
		if (collision.gameObject.tag=="Player"){
			GlobalStuff.instance.deerChoke++;
			if (GlobalStuff.instance.deerChoke==10)
                MessageboxManager.instance.NewAchivement(14);
		}
	}
}
