/*
 * Keeps the last `historyLength` physics steps of position and rotation, with index 0 the newest.
 * Each FixedUpdate shifts every entry back one slot and drops the oldest.
 */
using UnityEngine;

public class SkierHistory : MonoBehaviour {
	public int historyLength = 30;
	public HistoryPlace[] history;
	private Transform myTransform;
	
	void Awake () {
		myTransform = transform;
	}
	
	void Start(){
		// The array is rebuilt here, filled with the start pose so that every slot is valid.
		history = new HistoryPlace[historyLength];
		for(int i = 0; i < history.Length; i++){
			history[i] = new HistoryPlace(myTransform.position, myTransform.rotation);
		}
	}
	
	private void PushTransformToHistory(HistoryPlace t){
		for(int i = history.Length - 1; i > 0; i--){
			history[i] = history[i-1];
		}
		history[0] = t;
	}
	
	void FixedUpdate () {
		PushTransformToHistory(new HistoryPlace(myTransform.position, myTransform.rotation));
	}
}
