/*
 * Holds this mission's parking spots as a stack and shows the top spot on request. Start resets
 * ParkingsTriggerDetector's shared counter and pushes the children in order, so the last child is
 * offered first.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MissionFiveManager : MonoBehaviour
{
    public Stack<GameObject> parkings = new Stack<GameObject>();
    public GameObject parkings_Parent;

    public GameObject arrow;
    public GameObject goodJobImage;
    public GameObject missionComplete;
    public GameObject missionFailed;

    public static MissionFiveManager instance;

    // Start is called before the first frame update
    void Start()
    {
        instance = this;

        ParkingsTriggerDetector.number = 0;
        for (int i = 0; i < parkings_Parent.transform.childCount; i++)
        {
            parkings.Push(parkings_Parent.transform.GetChild(i).gameObject);
        }
    }
    public void ShowNextParking()
    {
        arrow.SetActive(true);
        // Peek leaves the spot on the stack; ParkingsTriggerDetector pops and destroys it once it
        // is reached.
        parkings.Peek().SetActive(true);
    }

}
