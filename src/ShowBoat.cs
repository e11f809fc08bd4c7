/*
 * Init randomly shows the boat at a random yaw, or hides it.
 */
using UnityEngine;

public class ShowBoat : MonoBehaviour {
	public GameObject boat;
	public float probability = .1f;
	
	void Init(){
		// With `probability` 0.1, the boat appears about one time in ten.
		if(Random.value < probability){
			boat.SetActive(true);
			boat.transform.rotation = Quaternion.Euler(0,Random.value * 360,0);
		}else{
			boat.SetActive(false);
		}
	}
}
