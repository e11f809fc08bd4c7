/*
 * Shows or hides one screen by playing its ShowAnimation tween. Show plays the tween in the given
 * direction and Hide plays it in the opposite one, so Hide(true) runs it backward. A screen with
 * no tween only goes through the button loop.
 */
using UnityEngine;

public class GUIScreenSwitcher : MonoBehaviour 
{
	public UIButton[] buttons;
	public UITweener ShowAnimation;

	public void Show(bool forward)
	{
		for(int i = 0; i < buttons.Length; ++i) {
			if(buttons[i] != null && buttons[i].isEnabled && !forward) {
				buttons[i].isEnabled = true;
			}
		}
		
		if(ShowAnimation != null) {
			ShowAnimation.Play(forward);
		}
	}

	public void Hide(bool forward)
	{
		for(int i = 0; i < buttons.Length; ++i) {
			if(buttons[i] != null && buttons[i].isEnabled && !forward) {
				buttons[i].isEnabled = true;
			}
		}
		
		if(ShowAnimation != null) {
			ShowAnimation.Play(!forward);
		}
	}
}
