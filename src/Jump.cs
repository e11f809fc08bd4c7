/*
 * Bobs the object up and down from the base position captured at Init, by sin²(5t). The offset
 * goes from 0 to 1 unit and repeats every π/5, about 0.63 s. A later Init call moves the base to
 * wherever the object is then.
 */
using UnityEngine;

public class Jump : MonoBehaviour
{
	Transform myTransform;
	Vector3 initPosition;
	
	void Start()
	{
		myTransform = transform;
		Init();
	}
	
	void Init()
	{
		initPosition = myTransform.position;
	}
	
	void Update()
	{
		myTransform.position = initPosition + new Vector3(0, Mathf.Pow(Mathf.Sin(Time.time * 5), 2), 0);
	}
}
