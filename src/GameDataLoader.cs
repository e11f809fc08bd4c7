/*
 * Seeds and resets the saved catalog and progress in PlayerPrefs on Awake. A first launch writes
 * the item catalog and then wipes money and purchases. A forced reset, or a stored version other
 * than 9, rewrites only the catalog and keeps coins and purchases. The reset-money flag then wipes
 * progress, independently of the branch taken.
 */
using UnityEngine;
using System.Security.Cryptography;

public class GameDataLoader : MonoBehaviour
{
	/// <summary>
	/// While resetMoneyAndBoughtItems is true, every Awake sets coins back to initMoney and clears
	/// all purchases.
	/// </summary>
	public bool forceReset = false;
	public bool resetMoneyAndBoughtItems = false;
	public int initMoney = 0;
	
	private void Awake()
	{
		// PlayerPrefs returns 0 for a missing key, so a fresh install always takes this branch.
		if(PlayerPrefs.GetInt("isNotFirstTime_v1") != 1) {
			print ("Is first time");
			// The catalog is written first because it stores the weapon, upgrade and achievement
			// counts. Without them the loops in ResetMoneyAndBoughtItems would read 0 and clear
			// nothing.
			ResetItemsData();
			ResetMoneyAndBoughtItems();
		}
		else if(forceReset) {
			ResetItemsData();
		}
		else if( PlayerPrefs.GetInt ("version") != 9) {
			ResetItemsData();
		}
		
		if(resetMoneyAndBoughtItems)
		{
			ResetMoneyAndBoughtItems();
		}
	}
	
	public void ResetMoneyAndBoughtItems()
	{
		Debug.Log("ResetMoneyAndBoughtItems!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!");
		PlayerPrefs.SetInt("coins", initMoney);
		
		// The loop bounds come from the saved counts, so they cover only items the catalog has
		// declared.
		for(int i = 0; i < PlayerPrefs.GetInt("weapon-#"); ++i)
		{
			PlayerPrefs.SetInt("weapon-"+i+"-bought", 0);
			PlayerPrefs.SetInt("weapon-"+i+"-selected", 0);
		}
		
		for(int i = 0; i < PlayerPrefs.GetInt("upgrade-#"); ++i)
		{
			PlayerPrefs.SetInt("upgrade-"+i+"-bought", 0);
			PlayerPrefs.SetInt("upgrade-"+i+"-selected", 0);
		}
		
		for(int i = 0; i < PlayerPrefs.GetInt("achievement-#"); ++i)
		{
			PlayerPrefs.SetInt("achievement-"+i+"-unlocked", 0);
		}
		
		PlayerPrefs.SetInt("store-unlocked", 0);
		PlayerPrefs.SetInt("slide-tutorial-shown", 0);
		
		PlayerPrefs.SetInt("ammo", 0);
		
		PlayerPrefs.SetInt("last-score", 0);
		PlayerPrefs.SetInt("best-score", 0);
	}
	
	/// <summary>
	/// This is static so it can rewrite the catalog without a loader instance. It also sets the
	/// first-time flag and the version, so later launches skip the reset branches.
	/// </summary>
	public static void ResetItemsData()
	{
		Debug.Log("Reset Data!");
		PlayerPrefs.SetInt("isNotFirstTime_v1", 1);
		PlayerPrefs.SetInt("version",9);
		//ACHIEVEMENTS
		PlayerPrefs.SetInt("achievement-#", 16);
		// The thresholds double for each achievement. Indices 0 to 4 read 2^9 to 2^13, which is
		// 512, 1024, 2048, 4096 and 8192 mts.
		for(int i = 0; i < 5; ++i) {
			PlayerPrefs.SetString("achievement-"+i+"-description", "Reach " + Mathf.Pow(2, 9+i) + " mts");
		}
		PlayerPrefs.SetString("achievement-0-name", "Richard Kimble");
		PlayerPrefs.SetString("achievement-1-name", "Frank Morris");
		PlayerPrefs.SetString("achievement-2-name", "Ray Breslin");
		PlayerPrefs.SetString("achievement-3-name", "John Dillinger");
		PlayerPrefs.SetString("achievement-4-name", "Harry Houdini");
		
		PlayerPrefs.SetString("achievement-5-name", "Psycho Killer");
		PlayerPrefs.SetString("achievement-5-description", "Get rid of 5 or more policemen with a single shot");
		
		PlayerPrefs.SetString("achievement-6-name", "Eco-Unfriendly");
		PlayerPrefs.SetString("achievement-6-description", "Hit 50 trees");
		
		PlayerPrefs.SetString("achievement-7-name", "Horsing Around");
		PlayerPrefs.SetString("achievement-7-description", "Hit 10 horses");
		
		PlayerPrefs.SetString("achievement-8-name", "Serious Horsing");
		PlayerPrefs.SetString("achievement-8-description", "Hit 20 horses");
		
		PlayerPrefs.SetString("achievement-9-name", "Hippie Hater");
		PlayerPrefs.SetString("achievement-9-description", "Hit 10 tents");
		
		PlayerPrefs.SetString("achievement-10-name", "Bad Neighbour");
		PlayerPrefs.SetString("achievement-10-description", "Hit 10 houses");
		
		PlayerPrefs.SetString("achievement-11-name", "Ice Ballet");
		PlayerPrefs.SetString("achievement-11-description", "Slide through 15 ice surfaces");
		
		PlayerPrefs.SetString("achievement-12-name", "Animals were harmed");
		PlayerPrefs.SetString("achievement-12-description", "Hit 20 animals");
		
		PlayerPrefs.SetString("achievement-13-name", "Cryptozoology");
		PlayerPrefs.SetString("achievement-13-description", "Find the Yeti");
		
		PlayerPrefs.SetString("achievement-14-name", "Oh deer god");
		PlayerPrefs.SetString("achievement-14-description", "Hit 10 deers");

		PlayerPrefs.SetString("achievement-15-name", "Worst party ever");
		PlayerPrefs.SetString("achievement-15-description", "Ruin a concert");
		
		//WEAPONS
		PlayerPrefs.SetInt("weapon-#", 5);
		PlayerPrefs.SetInt("upgrade-#", 4);
		
		PlayerPrefs.SetString("weapon-0-name", "slingshot");
		PlayerPrefs.SetString("weapon-1-name", "Watering Can");
		PlayerPrefs.SetString("weapon-2-name", "pistol");
		PlayerPrefs.SetString("weapon-3-name", "shotgun");
		PlayerPrefs.SetString("weapon-4-name", "bazooka");
		
		PlayerPrefs.SetString("upgrade-0-name", "dynamite");
		PlayerPrefs.SetString("upgrade-1-name", "bomb vest");
		PlayerPrefs.SetString("upgrade-2-name", "mega pole");
		PlayerPrefs.SetString("upgrade-3-name", "horse power");
		
		PlayerPrefs.SetString("weapon-0-description", "A very ineffective, but noble weapon. Tap to shoot");
		PlayerPrefs.SetString("weapon-1-description", "Tap to grow a tree");
		PlayerPrefs.SetString("weapon-2-description", "Deadly and romantic, a true classic");
		PlayerPrefs.SetString("weapon-3-description", "The choice of old school criminals");
		PlayerPrefs.SetString("weapon-4-description", "With big guns comes great responsibility");
		
		PlayerPrefs.SetString("upgrade-0-description", "Start with a big explosion and skip the first part");
		PlayerPrefs.SetString("upgrade-1-description", "Gives you a second chance and looks cool");
		PlayerPrefs.SetString("upgrade-2-description", "The speed of sound is in your hands");
		PlayerPrefs.SetString("upgrade-3-description", "Transform horses into explosions. Really");
		
		PlayerPrefs.SetInt("weapon-0-price", 10);
		PlayerPrefs.SetInt("weapon-1-price", 1000);
		PlayerPrefs.SetInt("weapon-2-price", 3000);
		PlayerPrefs.SetInt("weapon-3-price", 6000);
		PlayerPrefs.SetInt("weapon-4-price", 10000);

		PlayerPrefs.SetInt("upgrade-0-price", 500);
		PlayerPrefs.SetInt("upgrade-1-price", 5000);
		PlayerPrefs.SetInt("upgrade-2-price", 10000); 
		PlayerPrefs.SetInt("upgrade-3-price", 20000);
	}
}
