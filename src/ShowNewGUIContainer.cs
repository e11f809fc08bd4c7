/*
 * On click, hides one GUI screen, shows another, and asks the shown screen's hierarchy to refresh.
 */
using UnityEngine;

public class ShowNewGUIContainer : MonoBehaviour {
	public GUIScreenSwitcher FromSwitcher;
	public GUIScreenSwitcher ToSwitcher;
	private UIButton uIButton;

	void Awake () {
		uIButton = GetComponent<UIButton>();
	}
	
	void OnClick() {
		FromSwitcher.Hide(true);
		ToSwitcher.Show(true);
		
		// DontRequireReceiver keeps objects that have no Refresh method from raising errors.
		ToSwitcher.gameObject.BroadcastMessage("Refresh", SendMessageOptions.DontRequireReceiver);
	}
}
