/*
 * Turns this object each frame so its forward axis faces target.
 */
using UnityEngine;
using Application = UnityEngine.Device.Application;

public class PointTarget : MonoBehaviour
{
    public Transform target;

    void Update()
    {
        transform.LookAt(target);
    }
}
