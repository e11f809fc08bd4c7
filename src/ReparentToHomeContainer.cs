/*
 * Records its local position and rotation at Awake. Whenever SceneLoaded fires while it is
 * enabled, it moves under newParent and restores those local values relative to that parent.
 */
using UnityEngine;

public class ReparentToHomeContainer : MonoBehaviour {

	public GameObject newParent;
	private Vector3 originalPosition;
	private Vector3 originalRotation;

	private void Awake(){
		originalPosition = transform.localPosition;
		originalRotation = transform.localRotation.eulerAngles;
	}

	private void OnEnable(){
		FinishLoadScene.SceneLoaded += SceneLoaded;
	}

	private void OnDisable(){
		FinishLoadScene.SceneLoaded -= SceneLoaded;
	}

	private void SceneLoaded(){
		transform.parent = newParent.transform;
		transform.localPosition = originalPosition;
		transform.localEulerAngles = originalRotation;
	}
}
