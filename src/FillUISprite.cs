/*
 * Fills a `UISprite` from empty to full at a steady rate. Show resets the fill to 0, waits `delay`
 * seconds, and then raises the fill linearly over `duration` seconds.
 */
using System.Collections;
using UnityEngine;

public class FillUISprite : MonoBehaviour {
	public bool showAtStart;
	public float duration;
	public float delay;
	private UISprite sprite;
	
	void Awake(){
		sprite = GetComponent<UISprite>();
	}
	
	void Start(){
		if (showAtStart){
			Show();
		}
	}
	
	public void Show(){
		sprite.fillAmount = 0;
		StartCoroutine(ShowAnimated());
	}
	
	private IEnumerator ShowAnimated(){
		yield return new WaitForSeconds(delay);
		float t0 = Time.time;
		while(sprite.fillAmount < 1){
			// The fill is time since start divided by duration. For example, with a duration of 2
			// the fill is 0.5 after 1 second.
			sprite.fillAmount = (Time.time - t0) / duration;
			yield return new WaitForEndOfFrame();
		}
	}
}
