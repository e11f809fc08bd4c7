using UnityEngine;

public class StartGameOnClick : MonoBehaviour {

	public GUIScreenSwitcher HomeSwitcher;

	/// <summary>
	/// The play button: hides the home screen and starts the run.
	/// </summary>
	void OnClick(){
		HomeSwitcher.Hide(true);
		GlobalStuff.GameStartedEvent();
	}
}
