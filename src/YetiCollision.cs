/*
 * Restarts the run animation on Init or on a CollisionFrom message, and grants achievement 13 when
 * the colliding tag is Player.
 */
using UnityEngine;

public class YetiCollision : MonoBehaviour
{

	Animation myAnimation;
	
	void Awake ()
	{
		myAnimation = animation;
	}
	
	void Init()
	{
		myAnimation.Stop();
		myAnimation.clip = myAnimation.GetClip("run");
		myAnimation.Play();
	}
	
	void CollisionFrom (string tag)
	{
		myAnimation.Stop();
		myAnimation.clip = myAnimation.GetClip("run");
		myAnimation.Play();
		
		if(tag == "Player")
			MessageboxManager.instance.NewAchivement(13);
	}
}
