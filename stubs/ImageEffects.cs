// Stand-in for the Standard Assets image effects: the base class that makes an effect's material
// from its shader, and the distortion helper used by the twirl and vortex effects.
using UnityEngine;

public class ImageEffectBase : MonoBehaviour
{
    public Shader shader;

    private Material cachedMaterial;

    // Made from the shader on first use; HideAndDontSave keeps it out of the scene.
    protected Material material
    {
        get
        {
            if (cachedMaterial == null)
            {
                cachedMaterial = new Material(shader);
                cachedMaterial.hideFlags = HideFlags.HideAndDontSave;
            }
            return cachedMaterial;
        }
    }

    // Switches the effect off where image effects or its shader cannot run.
    protected virtual void Start()
    {
        if (!SystemInfo.supportsImageEffects || shader == null || !shader.isSupported) enabled = false;
    }

    protected virtual void OnDisable()
    {
        if (cachedMaterial != null) DestroyImmediate(cachedMaterial);
        cachedMaterial = null;
    }
}

public static class ImageEffects
{
    // Passes the rotation for angle degrees about z, the centre and radius, and the angle in
    // radians to the material, then draws source into destination through it.
    public static void RenderDistortion(Material material, RenderTexture source, RenderTexture destination,
        float angle, Vector2 center, Vector2 radius)
    {
        Matrix4x4 rotation = Matrix4x4.TRS(Vector3.zero, Quaternion.Euler(0f, 0f, angle), Vector3.one);
        material.SetMatrix("_RotationMatrix", rotation);
        material.SetVector("_CenterRadius", new Vector4(center.x, center.y, radius.x, radius.y));
        material.SetFloat("_Angle", angle * Mathf.Deg2Rad);
        Graphics.Blit(source, destination, material);
    }
}
