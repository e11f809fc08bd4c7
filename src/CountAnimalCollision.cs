/*
 * Adds each player collision to the shared animal tally; reaching exactly 20 grants an
 * achievement.
 */
using UnityEngine;

public class CountAnimalCollision : MonoBehaviour {
	void OnCollisionEnter(Collision collision){
		if (collision.gameObject.tag=="Player"){
			GlobalStuff.instance.animalChoke++;
			if (GlobalStuff.instance.animalChoke==20)
                MessageboxManager.instance.NewAchivement(12);
		}
	}
}
