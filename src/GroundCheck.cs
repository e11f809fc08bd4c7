using UnityEngine;

public class GroundCheck : MonoBehaviour 
{
	public Transform floorCheck;
	public LayerMask layerMask;
	
	public bool grounded = false;
	
	// Update is called once per frame
	void Update () 
	{
		// Grounded means at least one collider on the mask lies within 0.1 of floorCheck.
		Collider[] cols = Physics.OverlapSphere(floorCheck.position, 0.1f, layerMask);
		
		grounded = cols.Length > 0;
	}
}
