/*
 * Reads four crane axes every frame and rotates the cab, boom, dipper and bucket, with inputValue
 * as the dead zone on each side of zero. The cab yaws without limit; the other three pitch about
 * local x only while localEulerAngles.x is inside a window, so each joint stops about one frame's
 * step past its edge.
 */
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;

public class CraneControlsController: MonoBehaviour
{

    public GameObject bucket,boom,cab,dipper;
    public float speed;
    public float inputValue;

    float cabRotationInput;
    float dipperRotationInput;
    float bucketRotationInput;
    float boomRotationInput;

    void Start()
    {

    }

    void Update()
    {
        GetInput();
        
        craneInputControl(cabRotationInput,dipperRotationInput,bucketRotationInput,boomRotationInput);
       
    }

    void GetInput()
    {
        
             
         cabRotationInput= CrossPlatformInputManager.GetAxis("Horizontal_crane1");
         dipperRotationInput = CrossPlatformInputManager.GetAxis("Vertical_crane1");
         bucketRotationInput = CrossPlatformInputManager.GetAxis("Horizontal_crane");
         boomRotationInput = CrossPlatformInputManager.GetAxis("Vertical_crane");



    }

    void craneInputControl(float cabRotationInput, float dipperRotationInput, float bucketRotationInput, float boomRotationInput)
    {
        if (cabRotationInput > inputValue)
        {
            cab.transform.Rotate(Vector3.up * speed * Time.deltaTime);
        }
        if (cabRotationInput < -inputValue)
        {
            cab.transform.Rotate(Vector3.up * -speed * Time.deltaTime);
        }
        if (boomRotationInput > inputValue)
        {
            // Positive input lowers x, so from 350 (that is -10°) it keeps turning until x drops
            // below 346; negative input raises it through 360 and 0 until it passes 10, giving the
            // boom about -14° to 10°.
            if (boom.transform.localEulerAngles.x >= 346 || boom.transform.localEulerAngles.x <= 35)
            {
                boom.transform.Rotate(Vector3.right * -speed * Time.deltaTime);
            }
        }
        if (boomRotationInput < -inputValue)
        {
            if (boom.transform.localEulerAngles.x >= 340 || boom.transform.localEulerAngles.x <= 10)
            {
                boom.transform.Rotate(Vector3.right * speed * Time.deltaTime);
            }
        }
        if (dipperRotationInput > inputValue)
        {
            // Euler x read from a rotation lies in 0 to 90 or 270 to 360, so this window covers
            // about -88° to 36°; when lowering, 0 or less holds only at exactly 0, so x rises from
            // 270 only up to the wrap at zero.
            if (dipper.transform.localEulerAngles.x >= 272 || dipper.transform.localEulerAngles.x <= 36)
            {
                dipper.transform.Rotate(Vector3.right * -speed * Time.deltaTime);
            }
        }
        if (dipperRotationInput < -inputValue)
        {
            if (dipper.transform.localEulerAngles.x >= 270 || dipper.transform.localEulerAngles.x <= 0)
            {
                dipper.transform.Rotate(Vector3.right * speed * Time.deltaTime);
            }
        }
        if (bucketRotationInput > inputValue)
        {
            if (bucket.transform.localEulerAngles.x >= 275 || bucket.transform.localEulerAngles.x <= 70)
            {
                bucket.transform.Rotate(Vector3.right * -speed * Time.deltaTime);
            }
        }
        if (bucketRotationInput < -inputValue)
        {
            if (bucket.transform.localEulerAngles.x >= 272 || bucket.transform.localEulerAngles.x <= 65)
            {
                bucket.transform.Rotate(Vector3.right * speed * Time.deltaTime);
            }
        }
    }





}
