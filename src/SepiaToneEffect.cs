using UnityEngine;

/// <summary>
/// Copies the source through the material supplied by ImageEffectBase; this component sets no
/// shader parameters of its own.
/// </summary>
[ExecuteInEditMode]
[AddComponentMenu ("Image Effects/Sepia Tone")]
public class SepiaToneEffect : ImageEffectBase {
	// Called by camera to apply image effect
	void OnRenderImage (RenderTexture source, RenderTexture destination) {
		Graphics.Blit(source, destination, material);
	}
}
