/*
 * Shows tapInstruction only while a weapon is selected and the stored ammo is above zero,
 * rechecking whenever new ammo arrives or a shot is fired.
 */
using UnityEngine;

public class SwitchTap : MonoBehaviour
{
	
	public GameObject tapInstruction;
	
	int currentWeaponID;
	
	void OnEnable ()
	{
		SkierWeaponManager.NewAmmo += NewAmmo;
		SkierWeaponManager.Shoot += Shoot;
		
		GlobalStuff.GameStarted += GameStarted;
	}
	
	void OnDisable ()
	{
		SkierWeaponManager.Shoot -= Shoot;
		SkierWeaponManager.NewAmmo -= NewAmmo;
		GlobalStuff.GameStarted -= GameStarted;
	}
	
	void GameStarted ()
	{
		// The weapon is read once per game start, and Refresh relies on this cached value.
		currentWeaponID = WeaponGUIRefresh.CurrentWeaponID();
	}
	
	void NewAmmo ()
	{
		Refresh();
	}
	
	void Shoot ()
	{
		Refresh();
	}
	
	void Refresh ()
	{
		tapInstruction.SetActive(currentWeaponID != -1 && PlayerPrefs.GetInt("ammo") > 0);
	}
	
}
