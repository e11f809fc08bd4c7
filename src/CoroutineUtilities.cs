using UnityEngine;
using System.Collections;

/// <summary>
/// Waits in real time, so it ends on time whatever Time.timeScale is.
/// </summary>
public static class CoroutineUtilities {
	public static IEnumerator WaitForRealTime(float delay){
		float end = Time.realtimeSinceStartup + delay;
		while (Time.realtimeSinceStartup < end){
			yield return null;
		}
	}
}
