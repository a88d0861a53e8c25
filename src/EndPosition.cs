/*
 * Pulses the object's local x and y scale toward value and back in an endless 1.5-second linear
 * ping-pong via iTween.
 */
using UnityEngine;

public class EndPosition : MonoBehaviour {
	public float value;
	// Use this for initialization
	void Start ()
	{
		iTween.ScaleTo(gameObject, iTween.Hash("x", value, "y", value, "easetype", iTween.EaseType.linear, "islocal", true, "looptype", iTween.LoopType.pingPong, "time", 1.5f));
	}
}
