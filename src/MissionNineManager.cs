/*
 * Singleton holding this mission's floors and completion panel; _MakeFloorDisable turns off the
 * MissionNineTriggerDetector on each floor.
 */
using UnityEngine;

public class MissionNineManager : MonoBehaviour
{
    public GameObject[] floors;
    public GameObject gameComplete;
    public static MissionNineManager instance;

    // Start is called before the first frame update
    void Start()
    {
        instance = this;
    }

    public void _MakeFloorDisable()
    {
        for (int i = 0; i < floors.Length; i++)
        {
            floors[i].GetComponent<MissionNineTriggerDetector>().enabled = false;
        }
    }
}
