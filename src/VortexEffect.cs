/*
 * Camera image effect like the twirl, but with a larger default radius of 0.4. It sends angle,
 * center and radius to ImageEffects.RenderDistortion.
 */
using UnityEngine;

[ExecuteInEditMode]
[AddComponentMenu ("Image Effects/Vortex")]
public class VortexEffect : ImageEffectBase {
    public Vector2 radius = new Vector2(0.4f, 0.4f);
    public float angle = 50;
    public Vector2 center = new Vector2(0.5f, 0.5f);

    // Called by camera to apply image effect
    void OnRenderImage (RenderTexture source, RenderTexture destination) {
		ImageEffects.RenderDistortion (material, source, destination, angle, center, radius);
    }
}
