/*
 * Shows the slide tutorial the first time the skier is grounded, not in turbo, while the game is
 * "playing". HideTutorial hides it and stores that it has been seen.
 */
using UnityEngine;

public class SlideTutorial : MonoBehaviour {
	public GUIScreenSwitcher slideTutorial;
	public bool slideTutorialShown = false;
	private SkierPhysicsProperties skierPhysicsProperties;
	private GroundCheck groundCheck;

	void Awake () {
		skierPhysicsProperties = GetComponent<SkierPhysicsProperties>();
		groundCheck = GetComponent<GroundCheck>();
	}
	
	void Start () {
		if(PlayerPrefs.GetInt("slide-tutorial-shown")== 0){
			slideTutorialShown = false;
		}else{
			slideTutorialShown = true;
		}
	}
	
	void Update () {
		if(GlobalStuff.instance.gameStatus=="playing"){
			if(!slideTutorialShown && !skierPhysicsProperties.turbo && groundCheck.grounded){
				// This flag is not saved, so the tutorial can appear again next session unless
				// HideTutorial runs.
				slideTutorialShown = true;
				slideTutorial.Show(true);
			}
		}
	}
	
	public void HideTutorial(){
		slideTutorialShown = true;
		PlayerPrefs.SetInt("slide-tutorial-shown",1);
		slideTutorial.Show(false);
	}
}
