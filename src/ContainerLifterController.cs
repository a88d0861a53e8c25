/*
 * Turns input axes into motion of a container lifter each frame: one axis swings the boom about
 * its up axis, one tilts the bucket within an angle window, and one extends or retracts three arm
 * stages along local x. Extension runs in order through the isarm1 and isarm2 flags, so each stage
 * waits for the one before it, and retraction clears both flags. JackMovement and HookMovement
 * share jackcount, so a call to either toggles the jack between two heights.
 */
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;

public class ContainerLifterController : MonoBehaviour
{
    public GameObject boom, bucket, arm1, arm2, arm3, jack, roop, megnat;

    /// <summary>
    /// Translation rate of the arm stages per second; speed1 is the turn rate in degrees per second
    /// for boom and bucket.
    /// </summary>
    public float speed;
    public float speed1;

    float boomValue;
    float bucketValue;
    float armsValue;

    float lifterValue;
    float arm1Value;
    float arm2Value;
    float arm3Value;

    int jackcount;

    bool isarm1;
    bool isarm2;
    bool isarm3Back;
    bool isarm2Back;

    void Start()
    {
        jackcount = 0;
    }

    // Update is called once per frame
    void Update()
    {
        boomValue = CrossPlatformInputManager.GetAxis("Horizontal_1");
        bucketValue = CrossPlatformInputManager.GetAxis("Vertical_1");
        armsValue = CrossPlatformInputManager.GetAxis("Vertical_2");
        lifterValue = CrossPlatformInputManager.GetAxis("Vertical_3");

        OnValueChanged(boomValue, bucketValue, armsValue);


    }

    void OnValueChanged(float boomValueChange, float bucketValueChange, float armsValueChange)
    {
        // Inputs between -0.25 and 0.25 move nothing, and scaling by Time.deltaTime keeps the rate
        // per second independent of frame rate.
        if (boomValue > 0.25f)
        {
            boom.transform.Rotate(Vector3.up * speed1 * Time.deltaTime);

        }
        if (boomValue < -0.25f)
        {
            boom.transform.Rotate(Vector3.up * -speed1 * Time.deltaTime);

        }



        // localEulerAngles.z wraps into 0 to 360, so 355 or more, or 35 or less, spans about -5°
        // to 35°; the check runs before the step, so the bucket can pass an edge by one frame's
        // turn and then stops.
        if (bucketValue > 0.25)
        {
            if (bucket.transform.localEulerAngles.z >= 355 || bucket.transform.localEulerAngles.z <= 35)
                bucket.transform.Rotate(Vector3.forward * speed1 * Time.deltaTime);

        }
        if (bucketValue < -0.25)
        {
            if (bucket.transform.localEulerAngles.z >= 360 || bucket.transform.localEulerAngles.z <= 85)
                bucket.transform.Rotate(Vector3.forward * -speed1 * Time.deltaTime);

        }

        if (armsValue > 0.25)
        {



            // Stage one moves only while x is in [10, 20); isarm1 is set only if the step carrying
            // it past 20 lands below 21, e.g. 19.9 plus a 0.3 step gives 20.2 and releases stage
            // two.
            if (arm1.transform.localPosition.x >= 10 && arm1.transform.localPosition.x < 20)
            {
                arm1.transform.Translate(Vector3.right * speed * Time.deltaTime);
                if (arm1.transform.localPosition.x > 20 && arm1.transform.localPosition.x < 21)
                {
                    isarm1 = true;
                }
            }
            if (arm2.transform.localPosition.x >= 5 && arm2.transform.localPosition.x < 13 && isarm1 == true)
            {
                
                arm2.transform.Translate(Vector3.right * speed * Time.deltaTime);
                if (arm2.transform.localPosition.x > 13 && arm2.transform.localPosition.x < 14)
                {
                    isarm2 = true;
                }
            }

            // Needs isarm2, so stage three starts only after stage two has crossed 13, and stops
            // once x reaches 13.5.
            if (arm3.transform.localPosition.x >= 0 && arm3.transform.localPosition.x < 13.5 && isarm2==true)
            {
                
                arm3.transform.Translate(Vector3.right * speed * Time.deltaTime);
            }
        }


        // Retracting has no order, so all three stages move back together, each inside its own
        // range; it clears the flags, so the next extension runs in order again.
        if (armsValue < -0.25)
        {
            isarm1 = false;
            isarm2 = false;

            // Retraction windows sit 2 above the extension ones, e.g. stage one moves back while x
            // is in [12, 22) and comes to rest just under 12, still inside its extension window of
            // 10 and up.
            if (arm3.transform.localPosition.x >= 2 && arm3.transform.localPosition.x < 16)
            {
                arm3.transform.Translate(Vector3.right * -speed * Time.deltaTime);
            }
            if (arm2.transform.localPosition.x >= 7 && arm2.transform.localPosition.x < 15)
            {
                arm2.transform.Translate(Vector3.right * -speed * Time.deltaTime);

            }

            if (arm1.transform.localPosition.x >= 12 && arm1.transform.localPosition.x < 22)
            {
                arm1.transform.Translate(Vector3.right * -speed * Time.deltaTime);
            }

        }
    

    
    }

    public void JackMovement()
    {
        // From 0 the jack tweens linearly over 4 seconds to local y 0.78, from 1 back to local y
        // 1.7, and the counter flips each time.
        if (jackcount == 0)
        {
            iTween.MoveTo(jack, iTween.Hash("y", 0.78f, "easetype", iTween.EaseType.linear, "islocal", true, "time", 4f));
            jackcount += 1;
        }
        else if(jackcount==1)
        {
            iTween.MoveTo(jack, iTween.Hash("y", 1.7f, "easetype", iTween.EaseType.linear, "islocal", true, "time", 4f));
            jackcount -= 1;
        }
    }

    /// <summary>
    /// Same as JackMovement on the same counter, so the two calls can be mixed and still alternate.
    /// </summary>
    public void HookMovement()
    {
        if (jackcount == 0)
        {
            iTween.MoveTo(jack, iTween.Hash("y", 0.78f, "easetype", iTween.EaseType.linear, "islocal", true, "time", 4f));
            jackcount += 1;
        }
        else if (jackcount == 1)
        {
            iTween.MoveTo(jack, iTween.Hash("y", 1.7f, "easetype", iTween.EaseType.linear, "islocal", true, "time", 4f));
            jackcount -= 1;
        }
    }
   
}
