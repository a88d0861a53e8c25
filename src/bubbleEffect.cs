/*
 * Makes an object pulse forever. The two methods call each other through LeanTween completion
 * callbacks, scaling by 0.9 and then by 1/0.9 (1 → 0.9 → 1) over 0.6 seconds each, and they ignore
 * timeScale so the pulse keeps running while paused.
 */
using UnityEngine;

public class bubbleEffect : MonoBehaviour {
	void Start () {
		bubbleEffect1 ();
	}
	private void bubbleEffect1 () {
		LeanTween.scale( gameObject, gameObject.GetComponent<RectTransform>().localScale * 0.9f, 0.6f).setEase( LeanTweenType.easeInOutSine ).setOnComplete( bubbleEffect2 ).setIgnoreTimeScale(true);
	}
	private void bubbleEffect2 () {
		LeanTween.scale( gameObject, gameObject.GetComponent<RectTransform>().localScale * 1/0.9f, 0.6f).setEase( LeanTweenType.easeInOutSine ).setOnComplete( bubbleEffect1 ).setIgnoreTimeScale(true);
	}
}
