/*
 * Counts Stone collisions on the floors in one static counter that every instance shares. Once
 * more than three stones have landed and the parking has not been detected, it hides the controls,
 * shows the failure panel and sets gameOver 2 s later.
 */
using UnityEngine;

public class MissionNineTriggerDetector : MonoBehaviour
{

    public static int counter;
    /// <summary>
    /// Set by RayCastControllerM8 when the vehicle is over the parking, which blocks this failure
    /// path.
    /// </summary>
    public static bool isDetect;
    public static MissionNineTriggerDetector instance;
    // Start is called before the first frame update
    void Start()
    {
        instance = this;
        counter = 0;
        isDetect = false;
    }

    private void OnCollisionEnter(Collision other)
    {
        if (other.collider.tag == "Stone")
        {
            counter++;
            // Detaches the stone from its parent once it lands.
            other.transform.SetParent(null);
            if (counter > 3 && !isDetect)
            {
                SceneOneHoodShript.instance.controls.GetComponent<CanvasGroup>().alpha = 0f;
                SceneOneHoodShript.instance.controls.GetComponent<CanvasGroup>().blocksRaycasts = false;
                LeanTween.move(SceneOneHoodShript.instance.missionFailed.GetComponent<RectTransform>(), Vector3.zero, .5f).setEaseSpring().setIgnoreTimeScale(true);
                LeanTween.delayedCall(2f, GameFailed);
            }
        }
    }
    void GameFailed()
    {
        SceneOneHoodShript.instance.gameOver = true;
    }
}
