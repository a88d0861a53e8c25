/*
 * Turns this object to face targets[targetCounter] every frame and deactivates it once the counter
 * reaches the array length; instance holds the copy whose Start ran last.
 */
using UnityEngine;

public class FollowArrowScript : MonoBehaviour
{

    public Transform[] targets;

    public static FollowArrowScript instance;

    [HideInInspector]
    public int targetCounter;

    void Start()
    {
        instance = this;
        targetCounter = 0;
    }

    // Update is called once per frame
    void Update()
    {

        if (targetCounter < targets.Length)
            this.gameObject.transform.LookAt(targets[targetCounter]);
        else
{
            this.gameObject.SetActive(false);
        }
          
    }
}
