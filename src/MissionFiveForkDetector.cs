using UnityEngine;

public class MissionFiveForkDetector : MonoBehaviour
{
    MissionFiveManager fiveSceneManagerObj;

    // Start is called before the first frame update
    void Start()
    {
        fiveSceneManagerObj = FindObjectOfType<MissionFiveManager>();
    }

    /// <summary>
    /// A "Fork" entering reveals the top parking from the manager's stack.
    /// </summary>
    private void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Fork")
        {
            fiveSceneManagerObj.ShowNextParking();
        }
    }
}
