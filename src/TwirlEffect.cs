/*
 * Camera image effect that passes angle, center and radius, with the inherited material, to
 * ImageEffects.RenderDistortion to draw the distorted frame into the destination.
 */
using UnityEngine;

[ExecuteInEditMode]
[AddComponentMenu ("Image Effects/Twirl")]
public class TwirlEffect : ImageEffectBase {
	public Vector2 radius = new Vector2( 0.3f, 0.3f );
	public float angle = 50;
	public Vector2 center = new Vector2( 0.5f, 0.5f );
	
	// Called by camera to apply image effect
	void OnRenderImage (RenderTexture source, RenderTexture destination){
		ImageEffects.RenderDistortion (material, source, destination, angle, center, radius);
	}
}
