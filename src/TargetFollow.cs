using UnityEngine;


public class TargetFollow : MonoBehaviour
{

    public Transform[] targets;
    /// <summary>
    /// Static so ParkingsTriggerDetector can advance it. It must stay below targets.Length.
    /// </summary>
    public static int targetNum;
    
    // Start is called before the first frame update
    void Start()
    {
        // Statics survive scene loads, so it is reset here.
        targetNum = 0;
    }

    // Update is called once per frame
    void Update()
    {
        transform.LookAt(TargetFun());
    }

    public Transform TargetFun()
    {
        return targets[targetNum];
    }
}
