/*
 * Start is empty, so this component does nothing at runtime.
 */
using UnityEngine;

public class ChartBoostManager : MonoBehaviour {
	void Start () {
	}
}
