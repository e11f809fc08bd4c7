/*
 * Destroys its own GameObject when GlobalStuff raises GameStarted, listening only while the
 * component is enabled.
 */
using UnityEngine;

public class SelfDestroyGameStarted : MonoBehaviour {

	void OnEnable ()
	{
		GlobalStuff.GameStarted += GameStarted;
	}
	
	void OnDisable ()
	{
		GlobalStuff.GameStarted -= GameStarted;
	}
	
	void GameStarted ()
	{
		Destroy(gameObject);
	}
}
