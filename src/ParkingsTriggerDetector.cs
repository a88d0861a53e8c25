/*
 * Scores a parking spot when a Rod collider enters it. A good-job image slides in and out, the
 * rod's collider is switched off so it counts once, and a counter shared by all spots goes up.
 * Before the third spot it moves the guide target on and destroys the reached spot; on the third
 * it ends the mission after 2 s.
 */
using UnityEngine;

public class ParkingsTriggerDetector : MonoBehaviour
{
    public static int number;

    private SceneOneHoodShript hoodObj;
    MissionFiveManager fifthSceneManagerObj;

    // Start is called before the first frame update
    void Start()
    {
        hoodObj = FindObjectOfType<SceneOneHoodShript>();
        fifthSceneManagerObj = FindObjectOfType<MissionFiveManager>();
    }


    private void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Rod")
        {
            number++;
            
            // Two local-x moves: in to 0, then out to -1000 after a 2 s delay.
            iTween.MoveTo(fifthSceneManagerObj.goodJobImage, iTween.Hash("x", 0f, "easetype", iTween.EaseType.easeInOutBounce, "looptype",
            iTween.LoopType.none, "islocal", true));

            iTween.MoveTo(fifthSceneManagerObj.goodJobImage, iTween.Hash("x", -1000f, "easetype", iTween.EaseType.linear, "looptype",
            iTween.LoopType.none, "islocal", true, "delay", 2f));
            other.GetComponent<Collider>().enabled = false;

            if (number == 3)
            {
                LeanTween.move(MissionFiveManager.instance.missionComplete.GetComponent<RectTransform>(), Vector3.zero, 1f).setEaseSpring().setIgnoreTimeScale(true);
                LeanTween.delayedCall(2f, GameComplete).setIgnoreTimeScale(true);
                SceneOneHoodShript.instance.controls.GetComponent<CanvasGroup>().alpha = 0f;
                SceneOneHoodShript.instance.controls.GetComponent<CanvasGroup>().blocksRaycasts = false;
                fifthSceneManagerObj.goodJobImage.SetActive(false);
            }
            else
            {
                TargetFollow.targetNum++;
                MissionFiveManager.instance.arrow.SetActive(false);
                // Example: children A, B and C are pushed in that order, so C is popped first and
                // B is the spot shown next.
                Destroy(fifthSceneManagerObj.parkings.Pop());
            }
        }
    }
    void GameComplete()
    {
        SceneOneHoodShript.instance.endPosition = true;
    }
}
