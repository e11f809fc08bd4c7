/*
 * Instantiates a loading-screen prefab and then loads the named scene asynchronously.
 */
using UnityEngine;
using System.Collections;

public class GoToNewScene : MonoBehaviour {
	public string sceneName;
	public GameObject loadingScreen;
	
	public void GoToScene(){
		GameObject.Instantiate(loadingScreen);
		StartCoroutine(LoadLevelAsync());
	}
	
	private IEnumerator LoadLevelAsync(){
		AsyncOperation loading = Application.LoadLevelAsync(sceneName);
		// The coroutine is suspended until the asynchronous load has finished.
		yield return loading;
	}
	
}
