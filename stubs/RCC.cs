// Stand-in for the Realistic Car Controller (RCC) vehicle package: only the settings, camera and
// controller fields the scripts touch. The package's driving physics are not rebuilt.
using UnityEngine;

public class RCC_Settings
{
    private static RCC_Settings instance;

    public static RCC_Settings Instance { get { return instance ?? (instance = new RCC_Settings()); } }

    public bool useSteeringWheelForSteering, useAccelerometerForSteering;
}

public class RCC_Camera : MonoBehaviour
{
    public static RCC_Camera instance;

    public GameObject playerCar;
    public float TPSHeight, TPSDistance;

    private void Awake() { instance = this; }

    public void SetPlayerCar(GameObject car) { playerCar = car; }
}

public class RCC_CarControllerV3 : MonoBehaviour
{
    public bool canControl;
}

public class RCC_CameraConfig : MonoBehaviour
{
    public float height, distance;
}
