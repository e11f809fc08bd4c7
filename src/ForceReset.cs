using UnityEngine;

/// <summary>
/// Resets the stored item data whenever this object starts.
/// </summary>
public class ForceReset : MonoBehaviour {

	// Use this for initialization
	void Start () {
		GameDataLoader.ResetItemsData();
	}
}
