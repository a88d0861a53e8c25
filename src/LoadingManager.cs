using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Scene changes for the menus and missions. Callers show their own loading panel first.
/// </summary>
public class LoadingManager : MonoBehaviour
{
    public static LoadingManager instance;

    void Awake()
    {
        instance = this;
    }

    public void LoadLevel(string sceneName)
    {
        SceneManager.LoadSceneAsync(sceneName);
    }
}
