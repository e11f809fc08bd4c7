/*
 * Cycles a light through colors, one every delay seconds, after a random initial wait of under a
 * second so instances start out of step.
 */
using UnityEngine;
using System.Collections;

public class ChangeLightColor : MonoBehaviour {

	public Color[] colors;
	public float delay = 1f;
	Light _light;
	int index;

	void Start () {
		_light = GetComponent<Light>();
		StartCoroutine(ChangeColor());
	}

	IEnumerator ChangeColor(){
		yield return new WaitForSeconds(Random.value);
		while (true){
			_light.color = colors[index];
			// Wraps the index back to 0 after the last color.
			index = index + 1 == colors.Length ? 0 : index + 1;
			yield return new WaitForSeconds(delay);
		}
	}
}
