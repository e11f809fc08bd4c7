/*
 * On GameStarted, runs a timed launch: 0.2 s later the skier's rigidbody is given physics and an
 * up-and-back impulse, and after further delays the skier graphic appears, status becomes playing,
 * two explosions fire 0.1 s apart and the music object gets StartMusic. The PlayerPrefs flag
 * upgrade-0-bought adds a much stronger push and a different clip, and skips the tutorial phase.
 */
using UnityEngine;
using System.Collections;

public class StartJumpAnimations : MonoBehaviour {
	
	public GameObject BgMusic;
	public GameObject explosion1;
	public GameObject explosion2;
	public AudioClip explosionClip;
	public GameObject skierGraphic;
	
	// Use this for initialization
	void Start ()
	{
		skierGraphic.SetActive(false);
	}
	
	void OnEnable ()
	{
		GlobalStuff.GameStarted += GameStarted;
	}
	
	void OnDisable ()
	{
		GlobalStuff.GameStarted -= GameStarted;
	}
	
	void GameStarted ()
	{
		StartCoroutine(Jump());
	}
	
	IEnumerator Jump ()
	{
		yield return new WaitForSeconds(0.2f);
		// A kinematic rigidbody ignores AddForce, so this must come before the impulses.
		GlobalStuff.instance.skier.rigidbody.isKinematic = false;
		GlobalStuff.instance.skier.rigidbody.AddForce(new Vector3(0f, 150f, -270f), ForceMode.Impulse);
		if(PlayerPrefs.GetInt("upgrade-0-bought") == 1)
		{
			GlobalStuff.instance.skier.rigidbody.AddForce(new Vector3(0f, 0f, -1800f), ForceMode.Impulse);
			MonophonicTracks.instance.Play(GlobalStuff.instance.ultraDynamiteClip, 4);
		}
		else
		{
			MonophonicTracks.instance.Play(explosionClip, 3, RandomExt.RandomFloatBetween(0.8f, 1.2f));
			// Only non-upgraded launches enter the tutorial sub-status, which the end of Jump
			// steps to tutorial-smooth-out after 6 s and clears 2 s later.
			GlobalStuff.instance.gameSubStatus = "tutorial";
		}
		if(GlobalStuff.instance.currentWeaponID != -1)
		{
			GameObject newAmmo = SmartPool.Spawn("Ammo");
			
			// The ammo is placed farther along -z when the upgrade pushes the skier farther.
			newAmmo.transform.position = PlayerPrefs.GetInt("upgrade-0-bought") == 1 ? new Vector3(0f, 0f, -1586f) : new Vector3(0f, 0f, -198f);
		}
		yield return new WaitForSeconds(0.2f);
		skierGraphic.SetActive(true);
		GlobalStuff.instance.gameStatus = "playing";
		if(explosion1 != null)
		{
			explosion1.SetActive(true);
		}
		yield return new WaitForSeconds(0.1f);
		if(explosion2 != null)
		{
			explosion2.SetActive(true);
		}
		yield return new WaitForSeconds(0.2f);
		BgMusic.BroadcastMessage("StartMusic", SendMessageOptions.DontRequireReceiver);
		if(GlobalStuff.instance.gameSubStatus == "tutorial")
		{
			yield return new WaitForSeconds(6f);
			GlobalStuff.instance.gameSubStatus = "tutorial-smooth-out";
			yield return new WaitForSeconds(2f);
			GlobalStuff.instance.gameSubStatus = string.Empty;
		}
	}
}
