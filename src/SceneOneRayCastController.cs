/*
 * Casts a ray straight down from the car each frame and fills the parking image while the ray hits
 * a collider tagged Parking. When the fill reaches 1, the car is frozen and the good-job banner
 * slides in. The banner's delayed exit switches to the next vehicle. On the second completed spot,
 * the controls are hidden and the mission-complete banner leads to the end flag.
 */
using UnityEngine;
using Application = UnityEngine.Device.Application;

public class SceneOneRayCastController : MonoBehaviour
{
    public static SceneOneRayCastController instance;

    /// <summary>
    /// Counts finished parking spots; it is static, so Awake resets it on each scene load.
    /// </summary>
    static int count;

    private void Awake()
    {
        instance = this;
        count = 0;
    }

    void Update()
    {
        RaycastHit hit;

        if (Physics.Raycast(this.transform.position, -Vector3.up, out hit))
        {
            Debug.DrawLine(transform.position, hit.point, Color.red);

            if (hit.collider.tag == "Parking")
            {
                SceneOneManager.instance.parkingImage.gameObject.SetActive(true);
                // Each frame adds 0.05, so about 20 consecutive frames on the spot fill the bar,
                // because fillAmount is clamped at 1.
                SceneOneManager.instance.parkingImage.fillAmount += 0.05f;
                if (SceneOneManager.instance.parkingImage.fillAmount == 1)
                {
                    // Hiding the spot's parent stops later rays from hitting it again.
                    hit.transform.parent.gameObject.SetActive(false);
                    GetComponentInParent<RCC_CarControllerV3>().canControl = false;
                    GetComponentInParent<Rigidbody>().isKinematic = true;

                    LeanTween.move(SceneOneManager.instance.goodJob.GetComponent<RectTransform>(), Vector3.zero, 0.5f).setEaseSpring().setIgnoreTimeScale(true);
                    LeanTween.delayedCall(1.5f, MoveGoodJob).setIgnoreTimeScale(true);
                    count++;
                    // The second spot ends the mission: it schedules the complete banner after the
                    // good-job banner and hides the controls.
                    if (count == 2)
                    { 
                        LeanTween.delayedCall(2.5f, MoveMissionComplete).setIgnoreTimeScale(true);
                        SceneOneManager.instance.parkingImage.gameObject.SetActive(false);
                        SceneOneManager.instance.parkingImage.fillAmount = 0;
                        SceneOneHoodShript.instance.controls.GetComponent<CanvasGroup>().alpha = 0;
                        SceneOneHoodShript.instance.controls.GetComponent<CanvasGroup>().blocksRaycasts = false;
                    }
                    else 
                    {
                        SceneOneManager.instance.parkingImage.gameObject.SetActive(false);
                        SceneOneManager.instance.parkingImage.fillAmount = 0;
                    }
                }
            }
        }
    }

    void MoveGoodJob()
    {
        // After the first spot count is 1, so vehicle 1 is activated; after the second spot no
        // switch happens.
        if (count < 2)
        {
            SceneOneManager.instance.SwitchVehicle(count);
        }
        LeanTween.move(SceneOneManager.instance.goodJob.GetComponent<RectTransform>(), new Vector3(2000, 0, 0), 0.5f).setEaseSpring().setIgnoreTimeScale(true);
    }

    void MoveMissionComplete()
    {
        LeanTween.move(SceneOneManager.instance.missionComplete.GetComponent<RectTransform>(), Vector3.zero, 0.5f).setEaseSpring().setIgnoreTimeScale(true);
        LeanTween.delayedCall(2, MissionComplete).setIgnoreTimeScale(true);
    }

    void MissionComplete()
    {
        // The hood script reads this flag to react to the finished mission.
        SceneOneHoodShript.instance.endPosition = true;
    }
}
