using UnityEngine;

/// <summary>
/// Keeps the Animator's "walking" parameter equal to walking.
/// </summary>
public class AutoAnimateNPC : MonoBehaviour {
	public bool walking = true;
	Animator animator;

	void Awake () {
		animator = GetComponent<Animator>();
	}

	void Update () {
		animator.SetBool("walking", walking);
	}
}
