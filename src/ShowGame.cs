/*
 * Plays the intro movie full screen and then loads the "Game" scene.
 */
using UnityEngine;

public class ShowGame : MonoBehaviour {

	void Start () {
		Handheld.PlayFullScreenMovie("intro.mp4", Color.white, FullScreenMovieControlMode.Hidden);
		Application.LoadLevel("Game");
	}
}
