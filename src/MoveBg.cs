/*
 * Scrolls the material's texture: X steadily, Y as a sine wave.
 */
using UnityEngine;

public class MoveBg : MonoBehaviour {
	public Vector2 vel;
	public float amp;
	
	void Update () { 
        // For example, with vel (0.1, 2) and amp 0.05 at t=10, the offset is (1.0, 0.05·sin 20).
        renderer.material.mainTextureOffset = new Vector2( Time.time * vel.x, amp * Mathf.Sin(Time.time * vel.y));
    }
}
