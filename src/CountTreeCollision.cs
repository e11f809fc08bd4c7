/*
 * Adds each player collision to the shared tree tally; reaching exactly 50 grants an achievement.
 */
using UnityEngine;

public class CountTreeCollision : MonoBehaviour {
	void OnCollisionEnter(Collision collision){
		if (collision.gameObject.tag=="Player"){
			GlobalStuff.instance.treeChoke++;
			if (GlobalStuff.instance.treeChoke==50)
                MessageboxManager.instance.NewAchivement(6);
		}
	}
}
