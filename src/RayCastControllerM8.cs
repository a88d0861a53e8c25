/*
 * Casts a ray straight down each frame. While it hits a Parking-tagged collider, it marks the
 * parking as detected, disables the floor detectors and tilts the parent's second child while its
 * angle stays in range. During that tilt it freezes the body, hides the controls, shows the
 * completion panel and sets endPosition after 5 s.
 */
using UnityEngine;

public class RayCastControllerM8 : MonoBehaviour
{
    public GameObject missionComplete;

    public float speed;
    void Update()
    {
        if (Physics.Raycast(transform.position, -Vector3.up, out RaycastHit hit))
        {
            Debug.DrawLine(transform.position, hit.point, Color.red);

            if (hit.collider.tag == "Parking")
            {

                // Stops MissionNineTriggerDetector from reporting failure once the parking is
                // reached.
                MissionNineTriggerDetector.isDetect = true;

                for (int i = 0; i < MissionNineManager.instance.floors.Length; i++)
                {
                    MissionNineManager.instance.floors[i].GetComponent<MissionNineTriggerDetector>().enabled = false;
                }

                // eulerAngles.x lies between 0 and 360, so this allows 310 to 360 or 0 to 2;
                // rotating by -speed from 0 wraps to about 359 and keeps going until the angle
                // drops below 310, about 50 degrees of tilt.
                if (transform.parent.GetChild(1).eulerAngles.x >= 310 ||
                    transform.parent.GetChild(1).eulerAngles.x <= 2)
                {
                    transform.parent.GetChild(1).Rotate(Vector3.right * -speed * Time.deltaTime);

                    iTween.RotateTo(transform.parent.GetChild(1).GetChild(0).gameObject, iTween.Hash("x",  -60 , "easetype", iTween.EaseType.linear, "looptype",
    iTween.LoopType.none, "islocal", true));

                    transform.GetComponentInParent<Rigidbody>().isKinematic = true;
                    SceneOneHoodShript.instance.controls.GetComponent<CanvasGroup>().alpha = 0f;
                    SceneOneHoodShript.instance.controls.GetComponent<CanvasGroup>().blocksRaycasts = false;
                    LeanTween.move(missionComplete.GetComponent<RectTransform>(), Vector3.zero, 1f).setEaseSpring().setIgnoreTimeScale(true);
                    LeanTween.delayedCall(5f, GameComplete).setIgnoreTimeScale(true);
                }
            }
        }
    }

    void GameComplete()
    {
        SceneOneHoodShript.instance.endPosition = true;
    }
}
