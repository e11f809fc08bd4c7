using UnityEngine;
using System.Collections;

/// <summary>
/// On click raises SceneFinished, then reloads the current scene after delay seconds of real time
/// (time is usually stopped after a run).
/// </summary>
public class ReloadSceneOnClick : MonoBehaviour {
	public delegate void VoidDelegate();
	public static event VoidDelegate SceneFinished;
	public float delay = 1f;

	void OnClick () {
		if (SceneFinished != null)
			SceneFinished();
		StartCoroutine(Reload());
	}

	IEnumerator Reload () {
		yield return StartCoroutine(CoroutineUtilities.WaitForRealTime(delay));
		Application.LoadLevel(Application.loadedLevel);
	}
}
