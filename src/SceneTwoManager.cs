/*
 * Sets up scene two: it activates the first vehicle, rotates the patches into place, and exposes
 * shared references and a static count through a static instance.
 */
using UnityEngine;
using UnityEngine.UI;

public class SceneTwoManager : MonoBehaviour
{
    public GameObject parkingCircle;
    public GameObject pathces;

    public GameObject origionalvehicles;
    public GameObject fakeVehicles;
    public GameObject goodJob;
    public GameObject gameComplete;
    public GameObject gameFailed;
   
    public Image parkingImage;
    public GameObject[] vehicles;

    public GameObject[] endPoints;
    /// <summary>
    /// Static, so Awake resets it to 0 on every scene load.
    /// </summary>
    public static int count;

    public static SceneTwoManager instance;

    void Awake()
    {
        count = 0;
        instance = this;
    }

    void Start()
    {
        SwitchVehicle(0);
        // Rotates the patches once to local x = 90 over 2 seconds.
        iTween.RotateTo(pathces, iTween.Hash("x", 90, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.none, "islocal", true, "time", 2d));
    }

    void Update()
    {
        
    }

    /// <summary>
    /// Gives the camera vehicle num, enables its control, frees its rigidbody, shows its matching
    /// end point and copies its camera height and distance. num must be a valid index into both
    /// vehicles and endPoints.
    /// </summary>
    public void SwitchVehicle(int num)
    {
        RCC_Camera.instance.SetPlayerCar(vehicles[num]);
        vehicles[num].GetComponent<RCC_CarControllerV3>().canControl = true;
        vehicles[num].GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
        endPoints[num].SetActive(true);
        RCC_Camera.instance.TPSHeight = vehicles[num].GetComponent<RCC_CameraConfig>().height;
        RCC_Camera.instance.TPSDistance = vehicles[num].GetComponent<RCC_CameraConfig>().distance;
    }
}
