/*
 * Shows and handles one store item whose data lives in PlayerPrefs under keys built from weapon-
 * or upgrade- plus id, such as name, description, price, bought and selected. Refresh derives one
 * of four statuses from those keys and the coin count, then activates the matching child object.
 * Clicking an owned, unselected item selects it, and clicking an affordable, unbought item deducts
 * the price, marks it bought and selected and logs the purchase. Each handled click then
 * broadcasts Refresh across the grandparent's hierarchy.
 */
using UnityEngine;

public class ButtonItem : MonoBehaviour {

	
	public enum ItemStatus{ DisabledPrice, DisabledNotPrice, EnabledUsing, EnabledNotUsing }

	public GoogleAnalyticsV3 googleAnalytics;
	public GameObject disabledPrice;
	public GameObject disabledNotPrice;
	public GameObject enabledUsing;
	public GameObject enabledNotUsing;
	public UILabel price1;
	public UILabel price2;
	public UILabel nameLabel;
	public UILabel descriptionLabel;
	public UISprite sprite;
	public ItemStatus itemStatus;
	public int id;
	public bool weapon = true;
	
	void OnClick(){
		if (itemStatus == ItemStatus.EnabledNotUsing){
			MonophonicTracks.instance.Play(GlobalStuff.instance.select, 1);
			if (weapon){
				// weapon-# holds the weapon count, and every other weapon gets selected 0, so at
				// most one weapon stays selected.
				for (int i = 0; i < PlayerPrefs.GetInt("weapon-#"); i++){
					if (i != id){
						PlayerPrefs.SetInt("weapon-" + i + "-selected", 0);
					}else{
						PlayerPrefs.SetInt("weapon-" + i + "-selected", 1);
					}
				}
				itemStatus = ItemStatus.EnabledUsing;
			}else{
				// Upgrades are not exclusive, so other upgrades stay selected; itemStatus updates
				// through the Refresh broadcast, which reaches this button too.
				PlayerPrefs.SetInt("upgrade-" + id + "-selected", 1);
			}
			transform.parent.parent.BroadcastMessage("Refresh");
		}else if (itemStatus == ItemStatus.DisabledPrice){
			MonophonicTracks.instance.Play(GlobalStuff.instance.bought, 1);
			string itemName = weapon ? "weapon-" : "upgrade-";
			int coins = PlayerPrefs.GetInt("coins");
			int price = PlayerPrefs.GetInt(itemName + id + "-price");
			// Affordability is not rechecked here; it rests on Refresh having set DisabledPrice,
			// and 500 coins with price 300 leave 200.
			PlayerPrefs.SetInt("coins", coins - price);
			if (googleAnalytics != null){
				googleAnalytics.LogEvent("Item", "Bought", PlayerPrefs.GetString(itemName + id + "-name"), price);
			}

			if (weapon){
				for (int i = 0; i < PlayerPrefs.GetInt("weapon-#"); i++){
					if (i != id){
						PlayerPrefs.SetInt("weapon-" + i + "-selected", 0);
					}else{
						PlayerPrefs.SetInt("weapon-" + i + "-selected", 1);
						PlayerPrefs.SetInt("weapon-" + i + "-bought", 1);
					}
				}
				itemStatus = ItemStatus.EnabledUsing;
			}else{
				PlayerPrefs.SetInt("upgrade-" + id + "-bought", 1);
				PlayerPrefs.SetInt("upgrade-" + id + "-selected", 1);
			}
			transform.parent.parent.BroadcastMessage("Refresh");
		
			GameObject.Find("Container Home").BroadcastMessage("Refresh");
		}
	}
	
	void Awake () {
		// The broadcast goes from the grandparent, so each button waking refreshes every button
		// already under it.
		transform.parent.parent.BroadcastMessage("Refresh");
	}
	
	public void Refresh () {
		string itemName = weapon ? "weapon-" : "upgrade-";
		nameLabel.text = PlayerPrefs.GetString(itemName + id + "-name");
		descriptionLabel.text = PlayerPrefs.GetString(itemName + id + "-description");
		price1.text = price2.text = PlayerPrefs.GetInt(itemName + id + "-price").ToString("N0");
		sprite.spriteName = itemName + id;
		// Missing keys read as 0, so an unsaved item counts as unbought; the four branches cover
		// every bought and affordable case, so a status is always set.
		if (PlayerPrefs.GetInt(itemName + id + "-bought") == 1 && PlayerPrefs.GetInt(itemName + id + "-selected") == 1){
			itemStatus = ItemStatus.EnabledUsing;
		}else if (PlayerPrefs.GetInt(itemName + id + "-bought") == 1 && PlayerPrefs.GetInt(itemName + id + "-selected") != 1){
			itemStatus = ItemStatus.EnabledNotUsing;
		}else if (PlayerPrefs.GetInt(itemName + id + "-bought") != 1 && PlayerPrefs.GetInt(itemName + id + "-price") <= PlayerPrefs.GetInt("coins")){
			itemStatus = ItemStatus.DisabledPrice;
		}else if (PlayerPrefs.GetInt(itemName + id + "-bought") != 1 && PlayerPrefs.GetInt(itemName + id + "-price") > PlayerPrefs.GetInt("coins")){
			itemStatus = ItemStatus.DisabledNotPrice;
		}
		
		// Exactly one of the four state objects stays active.
		if(itemStatus == ItemStatus.DisabledPrice){
			disabledPrice.SetActive(true);
			disabledNotPrice.SetActive(false);
			enabledUsing.SetActive(false);
			enabledNotUsing.SetActive(false);
		}else if(itemStatus == ItemStatus.DisabledNotPrice){
			disabledPrice.SetActive(false);
			disabledNotPrice.SetActive(true);
			enabledUsing.SetActive(false);
			enabledNotUsing.SetActive(false);
		}else if(itemStatus == ItemStatus.EnabledUsing){
			disabledPrice.SetActive(false);
			disabledNotPrice.SetActive(false);
			enabledUsing.SetActive(true);
			enabledNotUsing.SetActive(false);
		}else if(itemStatus == ItemStatus.EnabledNotUsing){
			disabledPrice.SetActive(false);
			disabledNotPrice.SetActive(false);
			enabledUsing.SetActive(false);
			enabledNotUsing.SetActive(true);
		}
	}
}
