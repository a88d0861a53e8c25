/*
 * Camera image effect that draws each frame through a material built from shaderDerp, with
 * brightness passed as "_Brightness". Start disables the component where image effects or the
 * shader are unsupported.
 */
using UnityEngine;

[ExecuteInEditMode]
[AddComponentMenu ("Image Effects/Color Adjustments/Brightness")]
public class Brightness : MonoBehaviour {
    public Shader shaderDerp;
	private Material m_Material;
	
	void Start ()
	{
		if (!SystemInfo.supportsImageEffects) {
			enabled = false;
			return;
		}
		
		if (!shaderDerp || !shaderDerp.isSupported)
			enabled = false;
	}
	
	Material material {
		get {
			if (m_Material == null) {
				m_Material = new Material (shaderDerp);
				// HideAndDontSave keeps the runtime material out of the scene and unsaved, so
				// OnDisable must destroy it.
				m_Material.hideFlags = HideFlags.HideAndDontSave;
			}
			return m_Material;
		}
	}

	void OnDisable() {
		if( m_Material ) {
			DestroyImmediate( m_Material );
		}
	}
	
	// Called by camera to apply image effect
	void OnRenderImage (RenderTexture source, RenderTexture destination)
	{
		material.SetFloat("_Brightness", brightness);
		Graphics.Blit (source, destination, material);
	}
	[Range(0.0f, 2.0f)]
	public float brightness = 1.0f;
}
