/*
 * Runs a cutscene. Start moves this object along the intro path for 20 seconds and names Escape as
 * the step to run on completion. Once the main camera falls below y -14, Update aims the cameras
 * and walks the character during Walk2. Escape then switches cameras, aims at the bomb, zooms in
 * and starts the clock.
 */
using UnityEngine;
using System.Collections;

public class trailer : MonoBehaviour {

	public GameObject objective;
	public GameObject bomb;
	public GameObject camara;
	public GameObject camaraintro;
	public GameObject camerafter;
	
	public float walkSpeed;

	private Animator frank;
	
	private bool lookboom = false;
	private bool isZoomed = false;
	private int zoom = 10;			
	private int smooth = 10; 
	
	/// <summary>
	/// Nothing sets this back to true, so tracking keeps running once the camera passes y -14.
	/// </summary>
	private bool goingdown=true;
	
	private GameObject clocky;

	void Start () {
		clocky = GameObject.Find("reloj");
		frank = objective.GetComponent<Animator>();
		iTween.MoveTo(gameObject, iTween.Hash("path", iTweenPath.GetPath("intro"), "time",20, "easetype", iTween.EaseType.easeInOutSine, "oncomplete", "Escape"));		
		camaraintro.active=false;
	
	}
	

	void Update () {
		
		if(camara.transform.position.y<-14)
		{
			goingdown=false;
		}
		
		if(!goingdown)
		{
			
		camara.transform.LookAt(objective.transform.position + new Vector3(0,1,0));
		
		if(!lookboom)			
			camaraintro.transform.LookAt(objective.transform.position + new Vector3(0,0.5f,0));
		else
			camaraintro.transform.LookAt(bomb.transform.position + new Vector3(0,0,0));
		
		
		
		if(frank.GetCurrentAnimatorStateInfo(0).IsName("Walk2"))
				objective.transform.Translate(0,0,walkSpeed* Time.deltaTime);
			
		// Each frame closes a share of the gap to zoom. At 60 fps that share is 10/60.
		if (isZoomed)
			camaraintro.camera.fieldOfView = Mathf.Lerp(camaraintro.camera.fieldOfView, zoom, Time.deltaTime * smooth);
		
		
		}
	
	}
	
	IEnumerator Escape()
	{
		yield return new WaitForSeconds(.8f);
		camara.active=false;
		camaraintro.active=true;
		
		frank.Play("ArmFlex4",-1,0f);
		
		yield return new WaitForSeconds(4.5f);
		lookboom = true ;
		isZoomed=true;
		// Calls Play on the object named reloj, which Start looked up.
		clocky.SendMessage("Play");
		
		
		yield return new WaitForSeconds(7.5f);
		
		camaraintro.active=false;
		camerafter.active=true;
		
		
			
	}
}
