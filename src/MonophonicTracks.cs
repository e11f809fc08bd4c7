/*
 * Provides a fixed bank of AudioSources, one per track, on this object. Play stops whatever is on
 * the chosen track before starting the new clip, so each track sounds at most one clip at a time.
 * Other scripts reach the bank through the static `instance`.
 */
using UnityEngine;

public class MonophonicTracks : MonoBehaviour {
	public static MonophonicTracks instance;
	public int monophonicTracks = 16;
	private AudioSource[] audioSources;

	void Awake () {
		// The last instance to run Awake becomes the shared one.
		instance = this;
		audioSources = new AudioSource[monophonicTracks];
		CreateTracks();
	}
	
	private void CreateTracks(){
		for (int i = 0; i < monophonicTracks; i++){
			audioSources[i] = gameObject.AddComponent<AudioSource>();
		}
	}
	
	/// <summary>
	/// `track` must lie in [0, monophonicTracks).
	/// </summary>
	public void Play(AudioClip clip, int track, float pitch, float volume, float pan){
		audioSources[track].Stop();
		audioSources[track].pitch = pitch;
		audioSources[track].volume = volume;
		audioSources[track].pan = pan;
		audioSources[track].clip = clip;
		audioSources[track].Play();
	}
	
	/// <summary>
	/// The shorter overloads fill in pan 0, volume 1, pitch 1 and track 0 in turn.
	/// </summary>
	public void Play(AudioClip clip, int track, float pitch, float volume){
		Play(clip,track,pitch,volume,0);
	}
	
	public void Play(AudioClip clip, int track, float pitch){
		Play(clip,track,pitch,1,0);
	}
	
	public void Play(AudioClip clip, int track){
		Play(clip,track,1,1,0);
	}
	
	public void Play(AudioClip clip){
		Play(clip,0,1,1,0);
	}
}
