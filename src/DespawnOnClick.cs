using UnityEngine;

public class DespawnOnClick : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// Returns the object to the pool instead of destroying it. It needs a collider to receive
	/// clicks.
	/// </summary>
	void OnMouseDown ()
	{
		SmartPool.Despawn(gameObject);
	}
}
