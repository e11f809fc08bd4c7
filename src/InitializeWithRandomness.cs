using UnityEngine;

/// <summary>
/// Sends Init to its object on Start, so an object placed straight in a scene gets its random
/// set-up too.
/// </summary>
public class InitializeWithRandomness : MonoBehaviour {
	void Start () {
		SendMessage("Init");
	}
}
