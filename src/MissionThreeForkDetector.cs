/*
 * Trigger handler for a collider tagged Fork: it reveals the current parking spot through the
 * scene manager, advances the arrow's target counter, and then hides the scene's detector.
 */
using UnityEngine;
using Application = UnityEngine.Device.Application;

public class MissionThreeForkDetector : MonoBehaviour
{
    private SceneThreeManager threeSceneManagerObj;

    void Start()
    {
        // Looks the manager up by type, while OnTriggerEnter uses the static instance for the
        // detector.
        threeSceneManagerObj = FindObjectOfType<SceneThreeManager>();
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Fork")
        {
            threeSceneManagerObj.ShowNextParking();
            FollowArrowScript.instance.targetCounter++;
            SceneThreeManager.instance.detector.SetActive(false);
        }
    }
}
