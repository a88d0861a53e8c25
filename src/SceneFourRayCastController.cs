/*
 * Checks what lies within 2 units below the vehicle each frame. Over a ParkingFinal collider it
 * fills a progress image by 0.05 per frame; when the image is full it freezes the vehicle, hides
 * the controls and completes the mission after 2 s. If the ray hits nothing, it shows the failure
 * panel and sets gameOver after 2 s.
 */
using UnityEngine;


public class SceneFourRayCastController : MonoBehaviour
{

    private SceneOneHoodShript hoodObj;

    // Start is called before the first frame update
    void Start()
    {
        hoodObj = FindObjectOfType<SceneOneHoodShript>();
    }

    // Update is called once per frame
    void Update()
    {
        RaycastHit hit;

        // A hit with any other tag does nothing; only a miss within 2 units leads to failure.
        if (Physics.Raycast(transform.position, -Vector3.up, out hit, 2f))
        {
            Debug.DrawLine(transform.position, hit.point, Color.red);

            if (hit.collider.tag == "ParkingFinal")
            {
                SceneFourManager.instance.parkingImage.gameObject.SetActive(true);
                // From empty, 20 frames of 0.05 reach 1; the fill is only ever increased here, so
                // progress keeps building across visits.
                SceneFourManager.instance.parkingImage.fillAmount += 0.05f;
                if (SceneFourManager.instance.parkingImage.fillAmount == 1)
                {
                    SceneFourManager.instance.parkingImage.gameObject.SetActive(false);
                    transform.GetComponentInParent<Rigidbody>().isKinematic = true;
                    hoodObj.controls.GetComponent<CanvasGroup>().alpha = 0f;
                    hoodObj.controls.GetComponent<CanvasGroup>().blocksRaycasts = false;
                    LeanTween.move(SceneFourManager.instance.missionCompleted.GetComponent<RectTransform>(), Vector3.zero, .5f).setEaseSpring().setIgnoreTimeScale(true);
                    // The delay ignores the time scale, so it still fires while the game is
                    // slowed.
                    LeanTween.delayedCall(2f, GameComplete).setIgnoreTimeScale(true);
                }
            }
        }
        else
        {
            hoodObj.controls.GetComponent<CanvasGroup>().alpha = 0f;
            hoodObj.controls.GetComponent<CanvasGroup>().blocksRaycasts = false;
            LeanTween.move(hoodObj.missionFailed.GetComponent<RectTransform>(), Vector3.zero, .5f).setEaseSpring().setIgnoreTimeScale(true);
            LeanTween.delayedCall(2f, GameOver).setIgnoreTimeScale(true);

        }
    }

    void GameOver()
    {
        hoodObj.gameOver = true;
    }

    void GameComplete()
    {
        hoodObj.endPosition = true;
    }
}
