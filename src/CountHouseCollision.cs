/*
 * Adds each player collision to the shared house counter; reaching exactly 10 grants an
 * achievement.
 */
using UnityEngine;

public class CountHouseCollision : MonoBehaviour {
	void OnCollisionEnter(Collision collision){
		if (collision.gameObject.tag=="Player"){
			GlobalStuff.instance.houseCounter++;			
			if (GlobalStuff.instance.houseCounter==10)
                MessageboxManager.instance.NewAchivement(10);
		}
	}
}
