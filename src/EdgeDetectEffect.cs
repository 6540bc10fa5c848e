/*
 * Image effect that blits the camera image through its material, passing the threshold to the
 * shader squared.
 */
using UnityEngine;

[AddComponentMenu("Image Effects/Edge Detection (Color)")]
[ExecuteInEditMode]
public class EdgeDetectEffect : ImageEffectBase {
	
	void OnRenderImage (RenderTexture source, RenderTexture destination) 
	{
		// Squared before use, so 0.2 becomes 0.04.
		material.SetFloat("_Treshold", threshold * threshold);
		Graphics.Blit(source, destination, material);
	}
	
	public float threshold = 0.2f;
}
