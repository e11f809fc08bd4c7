// Stand-in for the camera image effects BlurEffect and TwirlEffect: they hold their settings, nothing is rendered.
using UnityEngine;

public class BlurEffect : MonoBehaviour
{
	public int iterations;
}

public class TwirlEffect : MonoBehaviour
{
	public float angle;
}
