/*
 * A plain value that pairs a position with a rotation.
 */
using UnityEngine;

public struct HistoryPlace {
	public Vector3 position;
	public Quaternion rotation;

	public HistoryPlace(Vector3 pos, Quaternion rot) {
		position = pos;
		rotation = rot;
	}
}
