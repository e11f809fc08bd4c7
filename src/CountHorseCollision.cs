/*
 * Adds each player collision to the shared horse tally, granting one achievement when it reaches
 * exactly 10 and another at exactly 20.
 */
using UnityEngine;

public class CountHorseCollision : MonoBehaviour {
	void OnCollisionEnter(Collision collision){
		if (collision.gameObject.tag=="Player"){
			GlobalStuff.instance.horseChoke++;
			if (GlobalStuff.instance.horseChoke==10)
                MessageboxManager.instance.NewAchivement(7);
            if (GlobalStuff.instance.horseChoke == 20)
                MessageboxManager.instance.NewAchivement(8);
		}
	}
}
