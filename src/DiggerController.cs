/*
 * Tilts a digger's boom and bucket about their local x axes from two vertical axes, each move
 * allowed only while the part's localEulerAngles.x is inside its window.
 */
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;
public class DiggerController : MonoBehaviour
{

    public GameObject bucket,  boom;

    public float speed;

    float boomValue;
    float bucketValue;

    void Update()
    {
        boomValue = CrossPlatformInputManager.GetAxis("Vertical");
        bucketValue = CrossPlatformInputManager.GetAxis("Vertical1");

        

        OnValueChanged(boomValue, bucketValue );
    }

    void OnValueChanged(float input, float input1)
    {
        if (input > 0.25f)
        {
            // The boom rises by lowering x to about 272 and falls by raising x until it wraps past
            // 0, so it ranges about -88° to 0°.
            if (boom.transform.localEulerAngles.x >= 272 || boom.transform.localEulerAngles.x <= 36)
            {
                boom.transform.Rotate(Vector3.right * -speed * Time.deltaTime);
            }
        }  
        if (input < -0.25f)
        {
            if (boom.transform.localEulerAngles.x >= 270 || boom.transform.localEulerAngles.x <= 0)
            {
                boom.transform.Rotate(Vector3.right * speed * Time.deltaTime);
            }
        }

      

        if (input1 > 0.25)
        {
            // The bucket lowers x until it drops under 350 and raises it until it passes 80, so it
            // ranges about -10° to 80°.
            if(bucket.transform.localEulerAngles.x >= 350 || bucket.transform.localEulerAngles.x <= 85)
            {
                bucket.transform.Rotate(Vector3.right * -speed * Time.deltaTime);
            }
        }
        if (input1 < -0.25)
        {
            if (bucket.transform.localEulerAngles.x >= 347 || bucket.transform.localEulerAngles.x <= 80)
            {
                bucket.transform.Rotate(Vector3.right * speed * Time.deltaTime);

            }
        }

      

      


       
    }
}
