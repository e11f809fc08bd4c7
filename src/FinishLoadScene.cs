/*
 * TweenFinished raises the static SceneLoaded event, which fires only when at least one handler is
 * subscribed.
 */
using UnityEngine;

public class FinishLoadScene : MonoBehaviour {
    public delegate void VoidDelegate();
    public static event VoidDelegate SceneLoaded;
	public static void SceneLoadedEvent()
    {
        if (SceneLoaded != null)
            SceneLoaded();
    }
    public void TweenFinished()
    {
        SceneLoadedEvent();
    }
}
