/*
 * Collects the parking spots under parkings_Parent into a stack and lets the fork detector reveal
 * the spot on top.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using Application = UnityEngine.Device.Application;

public class SceneThreeManager : MonoBehaviour
{
    public static SceneThreeManager instance;

    public GameObject parkings_Parent;
    public GameObject detector;
    public GameObject goodJobImage;
    public GameObject gameFailed;
    public GameObject missionCompleted;
    private void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// Children are pushed in order, so Peek returns the last child.
    /// </summary>
    public Stack<GameObject> parkings = new Stack<GameObject>();
    void Start()
    {
        for (int i = 0; i < parkings_Parent.transform.childCount; i++)
        {
            parkings.Push(parkings_Parent.transform.GetChild(i).gameObject);
        }
    }

    public void ShowNextParking()
    {
        // Peek does not remove the spot, so each call shows the same one, and an empty stack
        // throws.
        parkings.Peek().SetActive(true);
    }
}
