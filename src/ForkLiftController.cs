/*
 * Moves the lifter along its local y axis while the Vertical_1 axis is past ±0.25, between an
 * upper limit of 2 and the lower limit below.
 */
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;

public class ForkLiftController : MonoBehaviour
{
    public GameObject lifter;
    public float speed;
    float value;

    void Update()
    {
        value = CrossPlatformInputManager.GetAxis("Vertical_1");

        OnValueChanged(value);
    }
    public void OnValueChanged(float input)
    {

        if (input > 0.25 )
        {
             
            // Checked before the step, so the lifter can end one frame's move above 2.
            if(lifter.transform.localPosition.y < 2)
            lifter.transform.Translate(Vector3.up * speed * Time.deltaTime);
        }

        if (input < -0.25 )
        {
            // Stops once y falls below the lower limit, -2.3.
            if (lifter.transform.localPosition.y >= -2.3f)
                lifter.transform.Translate(Vector3.up * -speed * Time.deltaTime);
        }


    }

}
