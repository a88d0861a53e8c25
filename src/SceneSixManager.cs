/*
 * Exposes the scene's mission-complete object through a static instance assigned in Awake.
 */
using UnityEngine;

public class SceneSixManager : MonoBehaviour
{
    public static SceneSixManager instance;

    [Header("Object References")]
    public GameObject missionComplete;

    void Awake()
    {
        instance = this;
    }
}
