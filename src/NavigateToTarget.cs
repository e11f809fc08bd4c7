using UnityEngine;

/// <summary>
/// Walks the NPC over the ground toward its target, or the skier when none is set, facing it.
/// </summary>
public class NavigateToTarget : MonoBehaviour {
	public Transform target;
	public float speed = 3f;

	void OnEnable () {
		AutoAnimateNPC autoAnimateNPC = GetComponent<AutoAnimateNPC>();
		if (autoAnimateNPC != null)
			autoAnimateNPC.walking = true;
	}

	void Update () {
		Transform t = target != null ? target : GlobalStuff.instance.skierTransform;
		Vector3 direction = t.position - transform.position;
		direction.y = 0;
		if (direction == Vector3.zero)
			return;
		transform.rotation = Quaternion.LookRotation(direction);
		transform.position += direction.normalized * Mathf.Min(speed * Time.deltaTime, direction.magnitude);
	}
}
