using UnityEngine;

/// <summary>
/// Shows messageboxes as copies of a prefab. The prefab's own tween shows each copy and its
/// ReverseTweenAndDestroy hides and removes it.
/// </summary>
public class MessageboxManager : MonoBehaviour {
	public static MessageboxManager instance;
	public GameObject messageboxPrefab;

	void Awake () {
		instance = this;
	}

	public void NewMessagebox(string title, string text, string spriteName){
		GameObject box = Instantiate(messageboxPrefab) as GameObject;
		Transform t = box.transform;
		// Keeps the prefab's local placement under the UI, as NGUI children do.
		t.parent = transform;
		t.localPosition = messageboxPrefab.transform.localPosition;
		t.localRotation = messageboxPrefab.transform.localRotation;
		t.localScale = messageboxPrefab.transform.localScale;
		t.Find("Title").GetComponent<UILabel>().text = title;
		t.Find("Text").GetComponent<UILabel>().text = text;
		t.Find("Icon").GetComponent<UISprite>().spriteName = spriteName;
	}

	public void NewAchivement(int id){
		PlayerPrefs.SetInt("achievement-" + id + "-unlocked", 1);
		NewMessagebox(PlayerPrefs.GetString("achievement-" + id + "-name"), PlayerPrefs.GetString("achievement-" + id + "-description"), "achievement-" + id);
	}
}
