using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;

/// <summary>
/// LoadScene takes the name of the first loaded scene, which is not necessarily build index 0.
/// </summary>
[RequireComponent(typeof(GUITexture))]
public class ForcedReset : MonoBehaviour
{
    // Update is called once per frame
    private void Update()
    {
        // if we have forced a reset ...
		if (CrossPlatformInputManager.GetButtonDown("ResetObject"))
        {
            //... reload the scene
		  UnityEngine.SceneManagement.SceneManager.LoadScene(UnityEngine.SceneManagement.SceneManager.GetSceneAt(0).name);
        }
    }
}
