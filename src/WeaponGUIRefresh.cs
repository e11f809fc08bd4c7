/*
 * Refresh reads the selected weapon and the stored ammo from PlayerPrefs and updates the HUD: it
 * sets the weapon sprite and shows each of three bullet sprites, s1 to s3, as loaded or empty.
 * With no weapon selected, the widget is hidden through its alpha. CurrentWeaponID is static so
 * other scripts can look up the selection.
 */
using UnityEngine;
using System.Collections;

public class WeaponGUIRefresh : MonoBehaviour
{
	public UISprite sprite;
	public UISprite s1;
	public UISprite s2;
	public UISprite s3;
	public UITweener weaponSpriteAnimation;
	
	int currentWeapon;
	
	public void Refresh ()
	{
		currentWeapon = CurrentWeaponID();
		if(currentWeapon >= 0)
		{
			GetComponent<UISprite>().alpha = 1f;
			sprite.spriteName = "weapon-"+currentWeapon;
			
			int ammo;
			ammo = PlayerPrefs.GetInt("ammo");
			
			// Any ammo value other than 0, 1 or 2 takes the reload path, including negative
			// values.
			if(ammo == 0)
			{
				SetBulletStatus(s1, false);
				SetBulletStatus(s2, false);
				SetBulletStatus(s3, false);
			}
			else if(ammo == 1)
			{
				SetBulletStatus(s1, true);
				SetBulletStatus(s2, false);
				SetBulletStatus(s3, false);
			}
			else if(ammo == 2)
			{
				SetBulletStatus(s1, true);
				SetBulletStatus(s2, true);
				SetBulletStatus(s3, false);
			}
			else
				StartCoroutine(TriggerWeaponReloadAnimation());
		}
		else
		{
			GetComponent<UISprite>().alpha = 0;
		}
	}
	
	IEnumerator TriggerWeaponReloadAnimation ()
	{
		sprite.spriteName = "weapon-"+currentWeapon;
		weaponSpriteAnimation.ResetToBeginning();
		weaponSpriteAnimation.Play(true);
		yield return StartCoroutine(CoroutineUtilities.WaitForRealTime(0.1f));
		SetBulletStatus(s1, true);
		yield return StartCoroutine(CoroutineUtilities.WaitForRealTime(0.1f));
		SetBulletStatus(s2, true);
		yield return StartCoroutine(CoroutineUtilities.WaitForRealTime(0.1f));
		SetBulletStatus(s3, true);
	}
	
	/// <summary>
	/// Setting a bullet to loaded always replays its pop tween, but clearing one only acts if it
	/// was loaded, and clearing s1 also blanks the weapon icon.
	/// </summary>
	void SetBulletStatus (UISprite s, bool on)
	{
		if(on)
		{
			s.spriteName = "gui-weapon-loaded";
			s.GetComponent<TweenScale>().ResetToBeginning();
			s.GetComponent<TweenScale>().Play(true);
		}
		else if(!on && s.spriteName == "gui-weapon-loaded")
		{
			if(s == s1)
				sprite.spriteName = "transp";
			s.spriteName = "transp";
			s.GetComponent<TweenScale>().ResetToBeginning();
			s.GetComponent<TweenScale>().Play(true);
		}
	}
	
	/// <summary>
	/// Checks weapon-0-selected up to the count stored in weapon-# and returns the first index set
	/// to 1, or -1 if there is none, so a count of 0 gives -1.
	/// </summary>
	public static int CurrentWeaponID ()
	{
		int count = PlayerPrefs.GetInt("weapon-#");
		for(int i = 0; i < count; i++)
		{
			if(PlayerPrefs.GetInt("weapon-"+i+"-selected") == 1)
			{
				return i;
			}
		}
		return -1;
	}
}
