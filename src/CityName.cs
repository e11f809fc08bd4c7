/*
 * Init shows the next name from the shared city name generator.
 */
using UnityEngine;

public class CityName : MonoBehaviour {
	TextMesh textMesh;
	
	
	void Awake () {
		textMesh = GetComponent<TextMesh>();
	}
	
	public void Init(){
		textMesh.text = GlobalStuff.instance.cityNamesGenerator.GetCityName();	
	}
	
}
