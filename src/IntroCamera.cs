/*
 * Runs the intro scene. Start sends this object along the "intro" iTween path for 10 seconds, with
 * Escape as its completion callback, and disables the intro camera. LateUpdate aims both cameras,
 * walks the character forward while its Walk2 state plays, and eases the zoom. A click starts the
 * scene load at once. Escape switches cameras, plays the arm animation, then turns to the bomb,
 * zooms in, raises the tick sound and loads after one second. LoadNewScene starts the clock,
 * triggers the loader GUI and plays the wind tween in reverse.
 */
using UnityEngine;
using System.Collections;

public class IntroCamera : MonoBehaviour {

	public TweenVolume tickVolume;
	public TweenVolume windVolume;
	public GameObject loaderGUI;
	public GameObject objective;
	public GameObject bomb;
	public GameObject camara;
	public GameObject camaraintro;
	public float walkSpeed;
	private GameObject clocky;
	Animator frank;
	bool walking;
	bool lookboom;
	
	bool isZoomed = false;
	int zoom = 10;
	int normal = 60;
	int smooth = 10;

	void Start () {
		clocky = GameObject.Find("reloj");
		frank = objective.GetComponent<Animator>();
		iTween.MoveTo(gameObject, iTween.Hash("path", iTweenPath.GetPath ("intro"), "time", 10, "easetype", iTween.EaseType.easeInOutSine, "oncomplete", "Escape"));
		
		// The intro camera stays off until Escape swaps it in for the main camera.
		camaraintro.camera.active = false;
	}

	void LateUpdate () 
	{
		camara.transform.LookAt(objective.transform.position + new Vector3(0 , 1, 0 ));
		if(!lookboom)
		{
			camaraintro.transform.LookAt(objective.transform.position + new Vector3(0 , 0.5f, 0 ));
		}
		else
		{
			camaraintro.transform.LookAt(bomb.transform.position + new Vector3(0 , 0, 0 ));
		}
		
		if(frank.GetCurrentAnimatorStateInfo(0).IsName("Walk2"))
		{
			// The character is moved by script only while the Walk2 state plays, at walkSpeed
			// units per second.
			objective.transform.Translate(0, 0 , walkSpeed*Time.deltaTime);
		}
		
		if(isZoomed)
		{
			// The field of view closes in on 10 by a fraction of the gap each frame. For example,
			// from 60 with a 0.02 s frame the fraction is 0.2, so the view goes to 50.
			camaraintro.camera.fieldOfView = Mathf.Lerp(camaraintro.camera.fieldOfView,zoom,Time.deltaTime*smooth);;
		}
		
		if(Input.GetMouseButtonDown(0))
		{
			// Each click starts another load coroutine, so a click during Escape can trigger the
			// loader more than once.
			StartCoroutine(LoadNewScene(0));
		}
	}
	public IEnumerator LoadNewScene(float delay){
		clocky.SendMessage("Play");
		yield return new WaitForSeconds(delay);
		loaderGUI.BroadcastMessage("Play");
		
		windVolume.Play(false);
	}
	
	IEnumerator Escape(){
		
		yield return new WaitForSeconds(0.8f);
		camara.camera.active = false;
		camaraintro.camera.active = true;
		// Restarting ArmFlex4 at time 0 on the current layer plays it from the beginning.
		frank.Play("ArmFlex4", -1, 0f);
		yield return new WaitForSeconds(4.5f);
		lookboom = true;
		isZoomed = true;
		tickVolume.Play(true);

		StartCoroutine(LoadNewScene(1));
	}
}
