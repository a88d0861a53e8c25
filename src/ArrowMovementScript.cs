/*
 * Moves the object back and forth along one local axis without end, one second per leg, using
 * iTween's linear ping-pong loop.
 */
using UnityEngine;

public class ArrowMoveMentScript : MonoBehaviour {

	public float axis;
	public string axisname;
	// Use this for initialization
	void Start ()
	{
		 iTween.MoveTo(gameObject, iTween.Hash(axisname, axis, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong, "islocal", true, "time", 1f));
	}	
}
