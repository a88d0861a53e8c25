/*
 * Holds the mission seven scene's object references and publishes itself through a static
 * instance, which is set in Start, so other scripts should not read it earlier.
 */
using TMPro;
using UnityEngine;
using Application = UnityEngine.Device.Application;

public class MissionSevenManager : MonoBehaviour
{
    public static MissionSevenManager instance;

    [Header("Object References")]
    public GameObject pileDetector;
    public GameObject bucketPile;
    public GameObject truckDetector;
    public GameObject goodJob;
    public GameObject missionComplete;

    public GameObject[] truckPiles;


    void Start()
    {
        instance = this;
    }
}
