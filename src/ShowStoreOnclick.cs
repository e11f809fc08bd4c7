/*
 * Controls the store button and its badge. Refresh enables the button once the store is unlocked,
 * which happens permanently the first time coins reach 10. While the button is enabled, the badge
 * shows how many unbought weapons and upgrades the player can currently afford. Before showing the
 * store, OnClick broadcasts Refresh to the store screen's hierarchy.
 */
using UnityEngine;

public class ShowStoreOnclick : MonoBehaviour {
	public GUIScreenSwitcher HomeSwitcher;
	public GUIScreenSwitcher StoreSwitcher;
	public UISprite marker;
	public UILabel markerLabel;
	private UIButton uIButton;

	void Awake () {
		uIButton = GetComponent<UIButton>();
	}
	
	void Start(){
		Refresh();
	}
	
	/// <summary>
	/// This method is private but can still be reached through SendMessage or BroadcastMessage by
	/// name.
	/// </summary>
	private void Refresh(){
		if(PlayerPrefs.GetInt("store-unlocked")==1){
			uIButton.isEnabled = true;
			uIButton.GetComponent<UISprite>().alpha = 1;
		}else if(PlayerPrefs.GetInt("coins") >= 10){
			// The unlock is stored, so later checks pass even after coins drop below 10.
			PlayerPrefs.SetInt("store-unlocked",1);
			uIButton.isEnabled = true;
			uIButton.GetComponent<UISprite>().alpha = 1;
		}else{
			uIButton.isEnabled = false;
			uIButton.GetComponent<UISprite>().alpha = 0;
		}
		
		if(uIButton.isEnabled){
			int amount = 0;
			
			// "weapon-#" holds the number of weapons. An item counts when it is not bought and its
			// price is at most the current coins.
			for(int i = 0; i < PlayerPrefs.GetInt("weapon-#"); i++){
				if(PlayerPrefs.GetInt("weapon-"+i+"-bought")!=1){
					if(PlayerPrefs.GetInt("weapon-"+i+"-price") <= PlayerPrefs.GetInt("coins")){
						amount++;
					}
				}
			}
			
			for(int i = 0; i < PlayerPrefs.GetInt("upgrade-#"); i++){
				if(PlayerPrefs.GetInt("upgrade-"+i+"-bought") != 1){
					if(PlayerPrefs.GetInt("upgrade-"+i+"-price") <= PlayerPrefs.GetInt("coins")){
						amount++;
					}
				}
			}
			
			// For example, with 50 coins and unbought items priced 30 and 60, the badge reads 1.
			if(amount > 0){
				marker.alpha = 1;
				markerLabel.text = amount.ToString();
			}else{
				marker.alpha = 0;
				markerLabel.text = string.Empty;
			}
		}else{
			marker.alpha = 0;
			markerLabel.text = string.Empty;
		}
		
	}
	
	void OnClick(){		
		StoreSwitcher.gameObject.BroadcastMessage("Refresh");
		HomeSwitcher.Hide(true);
		StoreSwitcher.Show(true);
	}
}
