/*
 * Shows the saved coin count in the label with thousands separators.
 */
using UnityEngine;

public class CoinsRefresh : MonoBehaviour {
	
	public void Refresh(){
		this.GetComponent<UILabel>().text = PlayerPrefs.GetInt("coins").ToString("N0");
	}
}
