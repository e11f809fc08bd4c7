using UnityEngine;

/// <summary>
/// Runs the explosion check once, at start or when reached by an Init message.
/// </summary>
public class ExplodePacosOnInit : MonoBehaviour {

	// Use this for initialization
	void Start () {
		Init();
	}
	void Init () {
		GetComponent<ExplodePacos>().ExplodePacosInRatio();
	}
}
