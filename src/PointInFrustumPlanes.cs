using UnityEngine;

/// <summary>
/// Tests points against the view frustum of the camera on this object.
/// </summary>
public class PointInFrustumPlanes : MonoBehaviour {
	Camera cam;

	void Awake () {
		cam = GetComponent<Camera>();
	}

	public bool PointInCamera(Vector3 point){
		// Camera space, unscaled as the camera sees it: z forward, y up.
		Vector3 p = Quaternion.Inverse(transform.rotation) * (point - transform.position);
		if (p.z < cam.nearClipPlane || p.z > cam.farClipPlane)
			return false;
		float halfHeight = p.z * Mathf.Tan(cam.fieldOfView * 0.5f * Mathf.Deg2Rad);
		return Mathf.Abs(p.y) <= halfHeight && Mathf.Abs(p.x) <= halfHeight * cam.aspect;
	}
}
