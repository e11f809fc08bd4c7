/*
 * Plays the attached volume tween forward when FinishLoadScene reports a loaded scene, and
 * backward when ReloadSceneOnClick reports a finished one, listening only while the component is
 * enabled.
 */
using UnityEngine;

public class VolumeFader : MonoBehaviour
{
	TweenVolume tweenVolume;
	
	void Awake ()
	{
		tweenVolume = GetComponent<TweenVolume>();
	}
	
	void OnEnable ()
	{
		FinishLoadScene.SceneLoaded += SceneLoaded;
		ReloadSceneOnClick.SceneFinished += SceneFinished;
	}
	
	void OnDisable ()
	{
		FinishLoadScene.SceneLoaded -= SceneLoaded;
		ReloadSceneOnClick.SceneFinished -= SceneFinished;
	}
	
	void SceneFinished ()
	{
		tweenVolume.Play(false);
	}
	
	void SceneLoaded ()
	{
		tweenVolume.Play(true);	
	}
}
