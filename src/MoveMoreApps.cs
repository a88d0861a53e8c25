/*
 * Slides this UI element to x = value and back, without end, over ten seconds per leg, regardless
 * of time scale.
 */
using UnityEngine;
using UnityEngine.UI;

public class MoveMoreApps : MonoBehaviour
{
    public float value;
    void Start()
    {
        LeanTween.move(gameObject.GetComponent<RectTransform>(), new Vector3(value, 0, 0), 10).setIgnoreTimeScale(true) .setLoopPingPong().setEaseLinear();
    }
}
