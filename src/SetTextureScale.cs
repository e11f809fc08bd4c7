/*
 * Sets the main texture's tiling from `size` and the world scale, then applies a fixed offset.
 */
using UnityEngine;

public class SetTextureScale : MonoBehaviour {
	public float size;
	private float ratioX, ratioY;
	public float offsetX;
	public float offsetY;

	void Start () {
		// X tiling uses the world Y scale and Y tiling uses the world X scale. For example, size 2
		// with scale (4,8) gives (0.25, 0.5).
		ratioX = size * (1/transform.lossyScale.y);
		ratioY = size * (1/transform.lossyScale.x);
		
		fixEverything();
	}
	
	/// <summary>
	/// This reuses the ratios computed in Start.
	/// </summary>
	public void fixEverything(){
		renderer.material.SetTextureScale ("_MainTex", new Vector2(ratioX,ratioY));
		renderer.material.SetTextureOffset ("_MainTex", new Vector2(offsetX,offsetY));
	}
	
}
