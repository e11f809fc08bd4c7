/*
 * On click, calls Hide on HomeSwitcher and Show on StoreSwitcher, both with false.
 */
using UnityEngine;

public class BackToHomeOnClick : MonoBehaviour {

	public GUIScreenSwitcher HomeSwitcher;
	public GUIScreenSwitcher StoreSwitcher;

	void OnClick(){
		HomeSwitcher.Hide(false);
		StoreSwitcher.Show(false);
	}
}
