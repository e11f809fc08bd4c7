/*
 * Trails the skier through its recorded history: each physics step the object eases 15% toward a
 * history entry plus Perlin sideways noise of about ±noiseAmp and copies a nearby entry's
 * rotation. A coroutine from Init shifts followingIndex every 0.2 to 0.7 seconds.
 */
using UnityEngine;
using System.Collections;

public class FollowHistory : MonoBehaviour {
	public int followingIndex;
	SkierHistory skierHistory;
	Transform myTransform;
	float rand;
	public float noiseAmp=20;
	void Awake () {
		skierHistory = GlobalStuff.instance.skier.GetComponent<SkierHistory>();
		myTransform = transform;
		Init();
	}
	
	public void Init(){
		rand = RandomExt.RandomFloatBetween(0,789123);
		StartCoroutine(PacoClose());
		followingIndex = 0;
	}
	void FixedUpdate () {			
		Vector3 target = skierHistory.history[skierHistory.history.Length - 1 - followingIndex].position
			+ Vector3.right * noiseAmp * Mathf.Pow(-1 + 2 * Mathf.PerlinNoise(rand, Time.time*0.4f) , 1) ;
		myTransform.position = Vector3.Lerp (myTransform.position, target, 0.15f);
		// Rotation comes from 20 entries past the position entry when in range: length 100 with
		// followingIndex 30 gives 69 and 89, while followingIndex 10 gives 89 for both.
		int rotIndex=(skierHistory.history.Length - 1 - followingIndex + 20 < skierHistory.history.Length)?(skierHistory.history.Length - 1 - followingIndex + 20):(skierHistory.history.Length - 1 - followingIndex);	
		myTransform.rotation = skierHistory.history[rotIndex].rotation;
	} 
	
	IEnumerator PacoClose(){
		while(true){
			yield return new WaitForSeconds(RandomExt.RandomFloatBetween(0.2f,0.7f));
			
			if (skierHistory.history.Length - 1 - followingIndex > 0){
				followingIndex++;
			}else{
				followingIndex -= Random.Range(0,5);
			}
		}
	} 
	
}
