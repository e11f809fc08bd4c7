/*
 * Drives the game's HUD screens by reacting to static events that OnEnable subscribes to and
 * OnDisable removes. Start waits half a second, fades the loader out and shows the second loader
 * screen. A finished scene load refreshes and shows the home screen, and a game start shows the
 * gaming screen two seconds later. Ammo and shot events refresh the gaming screen. Each frame
 * Update redraws the distance and, once the skier has no life or is busted while the status is
 * "playing", ends the run.
 */
using System.Collections;
using UnityEngine;

public class GUIManager : MonoBehaviour
{
	public RandomElementsGenerator ammoGenerator;
	public UILabel distanceLabel;
	public GUIScreenSwitcher bustedSwitcher;
	public GUIScreenSwitcher loaderSwitcher;
	public GUIScreenSwitcher loaderMegoSwitcher;
	public GUIScreenSwitcher homeSwitcher;
	public GUIScreenSwitcher gamingSwitcher;
	public UILabel totalMetersLabel;
	public UILabel moneyMeters;
	public AudioClip reloadAmmoFX;
	
	/// <summary>
	/// The handlers are removed again in OnDisable, so the static events never call into a disabled
	/// or destroyed manager.
	/// </summary>
	private void OnEnable()
	{
		SkierWeaponManager.NewAmmo += NewAmmo;
		SkierWeaponManager.Shoot += Shoot;
		GlobalStuff.GameStarted += GameStarted;
		FinishLoadScene.SceneLoaded += SceneLoaded;
	}
	
	private void OnDisable()
	{
		SkierWeaponManager.NewAmmo -= NewAmmo;
		SkierWeaponManager.Shoot -= Shoot;
		GlobalStuff.GameStarted -= GameStarted;
		FinishLoadScene.SceneLoaded -= SceneLoaded;
	}
	
	void SceneLoaded() {
		homeSwitcher.BroadcastMessage("Refresh");
		homeSwitcher.Show(true);
	}
	
	private IEnumerator Start()
	{
		yield return new WaitForSeconds(0.5f);
		
		// PONER GUILOADER
		loaderSwitcher.GetComponent<TweenAlpha>().from = 1;
		loaderSwitcher.GetComponent<TweenAlpha>().to = 0;
		loaderSwitcher.GetComponent<TweenAlpha>().Play();
		
		loaderMegoSwitcher.Show(true);
	}
	
	private void GameStarted()
	{
		// A weapon ID of -1 means no weapon is equipped, so the ammo pickups are only generated
		// when there is something to reload.
		GlobalStuff.instance.currentWeaponID = WeaponGUIRefresh.CurrentWeaponID();
		
		if(GlobalStuff.instance.currentWeaponID != -1)
		{
			ammoGenerator.enabled = true;
		}
		else
		{
			ammoGenerator.enabled = false;
		}
		// The two-second delay lets the start sequence play before the HUD appears.
		StartCoroutine(ShowGamingGUIDelayed(2));
	}
	
	private IEnumerator ShowGamingGUIDelayed(float delay)
	{
		yield return new WaitForSeconds(delay);
		gamingSwitcher.BroadcastMessage("Refresh");
		gamingSwitcher.Show(true);
	}
	
	private void NewAmmo()
	{
		MonophonicTracks.instance.Play(reloadAmmoFX, 2);
		// The stored ammo is set to 3 rather than increased, so every pickup refills to a full
		// load.
		PlayerPrefs.SetInt("ammo", 3);
		gamingSwitcher.BroadcastMessage("Refresh");
	}
	
	private void Shoot()
	{
		gamingSwitcher.BroadcastMessage("Refresh");
	}
	
	/// <summary>
	/// This adds the run's coins to the saved balance, so it must run only once per run. The
	/// "playing" check in Update makes sure of that. For example, 1000 m gives 80 + 150 = 230
	/// coins.
	/// </summary>
	private void RefreshBustedGUI()
	{
		totalMetersLabel.text = (GlobalStuff.instance.skierPhysicsProperties.distance).ToString("N0")+ " mts" ;
		int acum = GlobalStuff.MetersToCoins(GlobalStuff.instance.skierPhysicsProperties.distance);
		moneyMeters.text = "+" + acum.ToString("N0");
		int coins = PlayerPrefs.GetInt("coins");
		PlayerPrefs.SetInt("coins", coins + acum);
	}
	
	private void Update()
	{
		distanceLabel.text = GlobalStuff.instance.skierPhysicsProperties.distance.ToString("N0") + " mts";
		
		if( GlobalStuff.instance.skierProperties.life <= 0 || GlobalStuff.instance.busted )
		{
			// Switching the status to "ended" at once means a later frame with zero life does not
			// credit coins twice or restart the camera tween.
			if(GlobalStuff.instance.gameStatus == "playing")
			{
				GlobalStuff.instance.gameStatus = "ended";
				RefreshBustedGUI();
				gamingSwitcher.Hide(true);
				bustedSwitcher.Show(true);
				bustedSwitcher.BroadcastMessage("Play");
				MonophonicTracks.instance.BroadcastMessage("EndMusic");
				GlobalStuff.instance.mainCamera.GetComponent<FollowObjectPosition>().enabled = false;

				TweenTransform tweenT = GlobalStuff.instance.mainCamera.GetComponent<TweenTransform>();
				tweenT.from = GlobalStuff.instance.mainCamera.transform;
				tweenT.to = GameObject.FindGameObjectWithTag("EndCameraTransform").transform;
				tweenT.Play(true);

				// Time is frozen last, after the screens, the music and the camera tween have been
				// set going. This stops physics and every WaitForSeconds coroutine.
				Time.timeScale = 0;
			}
		}
	}
}
