/*
 * Plays all tracks together and about 60 times a second eases each low-pass cutoff toward a
 * target: 7000 after StartMusic, 0 after EndMusic.
 */
using UnityEngine;
using System.Collections;

public class BgMusicTracks : MonoBehaviour {

	public AudioSource[] tracks;
	public AudioLowPassFilter[] lpfs;
	public float[] smoothCutoff;
	float[] targetCutoff;

	void Awake () {
		targetCutoff = new float[tracks.Length];
	}

	public void StartMusic(){
		for (int i = 0; i < tracks.Length; i++){
			tracks[i].Play();
			targetCutoff[i] = 7000;
		}
		StartCoroutine(CutoffManager());
	}

	IEnumerator CutoffManager(){
		while(true){
			for (int i = 0; i < tracks.Length; i++){
				// The factor is smoothCutoff/60, so 3 closes 5% of the gap each tick; lpfs and
				// smoothCutoff need tracks' length.
				lpfs[i].cutoffFrequency = Mathf.Lerp(lpfs[i].cutoffFrequency, targetCutoff[i], 1 / 60f * smoothCutoff[i]);
			}
			yield return StartCoroutine(CoroutineUtilities.WaitForRealTime(1 / 60f));
		}
	}

	public void EndMusic(){
		for (int i = 0; i < tracks.Length; i++){
			targetCutoff[i] = 0;
			smoothCutoff[i] = 3;
		}
	}
}
