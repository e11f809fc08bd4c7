/*
 * When a collision happens, shakes the tree and hides its snow meshes one by one. Init shows them
 * all again.
 */
using UnityEngine;
using System.Collections;

public class SnowedTree : MonoBehaviour {
	public MeshRenderer[] snowElements;
	private TreeShaker treeShaker;

	void Awake () {
		treeShaker = GetComponent<TreeShaker>();
	}
	
	public void Init(){
		// Stops any hiding still in progress so the snow is not hidden after the reset.
		StopAllCoroutines();
		
		for(int i = 0; i < snowElements.Length; i++){
			snowElements[i].enabled = true;
		}
	}
	
	void OnCollisionEnter(Collision col){
		treeShaker.Shake();
		StopAllCoroutines();
		StartCoroutine(InvisibilizeSnow());
	}
	
	IEnumerator InvisibilizeSnow(){		
		int i = 0;
		while(i < snowElements.Length){
			snowElements[i].enabled = false;
			// Meshes are hidden 0.1 s apart; with five meshes, the last one goes at 0.4 s.
			yield return new WaitForSeconds(.1f);
			i++;
		}
	}
}
