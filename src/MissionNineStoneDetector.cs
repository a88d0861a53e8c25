/*
 * Counts Stone objects entering this trigger in a static counter that is reset in Start. On the
 * fifth stone it hides the floor-detector object and the controls, slides in the completion panel
 * and, 2 s later, sets endPosition so SceneOneHoodShript loads the result scene.
 */
using UnityEngine;

public class MissionNineStoneDetector : MonoBehaviour
{
    public static int counter;

    void Start()
    {
        counter = 0;
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Stone")
        {
            counter++;

            // Exact equality fires only once; a sixth stone does nothing.
            if (counter == 5)
            {
                FindObjectOfType<MissionNineTriggerDetector>().gameObject.SetActive(false);
                SceneOneHoodShript.instance.controls.GetComponent<CanvasGroup>().alpha = 0f;
                SceneOneHoodShript.instance.controls.GetComponent<CanvasGroup>().blocksRaycasts = false;
                LeanTween.move(MissionNineManager.instance.gameComplete.GetComponent<RectTransform>(), Vector3.zero, .5f).setEaseSpring().setIgnoreTimeScale(true);
                LeanTween.delayedCall(2f, GameComplete);
            }
        }
    }
    void GameComplete()
    {
        SceneOneHoodShript.instance.endPosition = true;
    }
}
