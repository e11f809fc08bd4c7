/*
 * Wobbles the local rotation around the Euler angles in `original` using Perlin noise, with one
 * noise row per axis.
 */
using UnityEngine;

public class PerlinNoiseRotation : MonoBehaviour {
	public Vector3 original;
	public Vector3 amplification;
	public float timeScale;
	private Transform myTransform;
	private Vector3 randVect;
	
	void Awake () {
		// The random offsets 0–1000 put each axis on its own noise row, so the axes move
		// independently.
		randVect = new Vector3(RandomExt.RandomFloatBetween(0,1000), RandomExt.RandomFloatBetween(0,1000), RandomExt.RandomFloatBetween(0,1000));
		myTransform = transform;
	}
	
	void Update () {
		Vector3 displace = new Vector3(
			amplification.x * (-0.5f + Mathf.PerlinNoise(randVect.x,Time.time*timeScale)),
			amplification.y * (-0.5f + Mathf.PerlinNoise(randVect.y,Time.time*timeScale)),
			amplification.z * (-0.5f + Mathf.PerlinNoise(randVect.z,Time.time*timeScale)));
			
		// The displacement is added in degrees. For example, with amp 10 and noise 0.3 the angle
		// shifts by −2°.
		myTransform.localRotation = Quaternion.Euler(original + displace);
	}
}
