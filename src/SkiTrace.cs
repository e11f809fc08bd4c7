/*
 * Draws a ski trail behind the skier with a LineRenderer of `length` points. While the skier is
 * grounded, a new point is recorded each time the accumulated travel passes 0.1. The list is
 * capped at `length`, and the line is redrawn with the newest point at vertex 0. After a jump, the
 * whole trail collapses to the landing point so that no line spans the airborne stretch.
 */
using UnityEngine;
using System.Collections.Generic;

public class SkiTrace : MonoBehaviour {
	
	public SkierPhysicsProperties skierPhysics;
	private LineRenderer lineRenderer;
	public int length = 60;
	private List<Vector3> lastPositions;
	private bool lastWasGrounded = true;
	public GroundCheck groudCheck;
	private Transform myTransform;
	/// <summary>
	/// This is the distance travelled since the last point was recorded.
	/// </summary>
	private float d;
	
	public void Init(){
		ResetPointsPosition();
	}
	
	/// <summary>
	/// Collapses every point onto the current position.
	/// </summary>
	private void ResetPointsPosition(){
		for(int i = 0; i < length; i++){
			lastPositions[i] = myTransform.position;
			lineRenderer.SetPosition(i,myTransform.position);
		}
	}
	
	/// <summary>
	/// The LineRenderer needs at least `length` vertices for these SetPosition calls.
	/// </summary>
	void Awake () {
		lineRenderer = GetComponent<LineRenderer>();
		lastPositions = new List<Vector3>();
		
		myTransform = transform;
		
		for(int i = 0; i < length; i++){
			lastPositions.Add(myTransform.position);
			lineRenderer.SetPosition(i,myTransform.position);
		}
	}
	
	void LateUpdate () {
		if(groudCheck.grounded){
			if(!lastWasGrounded){
				ResetPointsPosition();
				lastWasGrounded = true;
			}
			
			// For example, at speed 20 and a 0.02 s frame, d grows by 0.4, so a point is added
			// every frame.
			d += skierPhysics.speed * Time.deltaTime;
			
			// Points are not added while time is stopped.
			if(Time.timeScale != 0 && d > 0.1f){
				AddNewPositionToQueue(myTransform.position);
				RefreshLineRenderer();
				d = 0;
			}
			
		}else{
			lastWasGrounded = false;
		}
	}
	
	private void AddNewPositionToQueue(Vector3 newPosition){
		lastPositions.Add(newPosition);
		if(lastPositions.Count > length){
			lastPositions.RemoveAt(0);
		}
	}
	
	/// <summary>
	/// The reversed index puts the newest point at line vertex 0.
	/// </summary>
	private void RefreshLineRenderer(){
		for(int i = 0; i < length; i++){
			lineRenderer.SetPosition(length-1-i,lastPositions[i]);
		}
	}
}
