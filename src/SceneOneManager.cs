/*
 * Activates one vehicle from parallel arrays. SwitchVehicle gives vehicles[num] to the RCC camera,
 * enables its control, shows endPoints[num] and copies the camera height and distance from that
 * vehicle's RCC_CameraConfig. Start selects index 0, so both arrays need at least one entry.
 */
using UnityEngine;
using UnityEngine.UI;

public class SceneOneManager : MonoBehaviour
{
    public GameObject goodJob, missionComplete;
    public Image parkingImage;
    public GameObject[] endPoints, vehicles;

    public static SceneOneManager instance;

    private void Awake()
    {
        instance = this;
    }
    void Start()
    {
        SwitchVehicle(0);
    }

    public void SwitchVehicle(int num)
    {
        RCC_Camera.instance.SetPlayerCar(vehicles[num]);
        vehicles[num].GetComponent<RCC_CarControllerV3>().canControl = true;
        endPoints[num].SetActive(true);
        RCC_Camera.instance.TPSHeight = vehicles[num].GetComponent<RCC_CameraConfig>().height;
        RCC_Camera.instance.TPSDistance = vehicles[num].GetComponent<RCC_CameraConfig>().distance;
    }
}
