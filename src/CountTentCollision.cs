/*
 * Adds each player collision to the shared tent counter; reaching exactly 10 grants an
 * achievement.
 */
using UnityEngine;

public class CountTentCollision : MonoBehaviour {
	void OnCollisionEnter(Collision collision){
		if (collision.gameObject.tag=="Player"){
			GlobalStuff.instance.tentCounter++;			
			if (GlobalStuff.instance.tentCounter==10)
                MessageboxManager.instance.NewAchivement(9);
		}
	}
}
