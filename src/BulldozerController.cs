using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;

public class BulldozerController : MonoBehaviour
{
	/// <summary>
	/// The bulldozer parts.
	/// </summary>
	public GameObject bucket;
	public GameObject boom;

	/// <summary>
	/// The speed.
	/// </summary>
	public float speed;

	private float boomValue;
	private float bucketValue;

	// Update is called once per frame
	void Update ()
	{
		boomValue = CrossPlatformInputManager.GetAxis ("Vertical1");
		bucketValue = CrossPlatformInputManager.GetAxis ("Vertical2");
		
		OnValueChanged (boomValue, bucketValue);
	}
	
	/// <summary>
	/// A dead zone of 0.25 ignores small stick drift. The limit is checked before the step, so the
	/// angle can pass it by up to one frame of speed * deltaTime.
	/// </summary>
	void OnValueChanged (float input, float input1)
	{
		if (input > 0.25f) {
			// localEulerAngles.x lies in 0..360, so a tilt of -20 reads as 340. This window allows
			// -20..36 degrees.
			if (boom.transform.localEulerAngles.x >= (360 - 20) || boom.transform.localEulerAngles.x <= 36) {
				boom.transform.Rotate (Vector3.right * -speed * Time.deltaTime);
			}
			//Rotates Boom in downward direction
		}
		if (input < -0.25f) {
			if (boom.transform.localEulerAngles.x >= (360 - 23) || boom.transform.localEulerAngles.x <= 0) {
				boom.transform.Rotate (Vector3.right * speed * Time.deltaTime);
			}
			//Rotates Boom in upward direction
		}
		if (input1 > 0.25) {
			
			// The bucket may move within -10..43 degrees in this direction.
			if (bucket.transform.localEulerAngles.x >= (360 - 10) || bucket.transform.localEulerAngles.x <= 43) {
				bucket.transform.Rotate (Vector3.right * -speed * Time.deltaTime);
			}
			//Rotates Bucket in upward direction
		}
		if (input1 < -0.25) {
			// The bucket may move within -13..40 degrees in this direction.
			if (bucket.transform.localEulerAngles.x >= (360 - 13) || bucket.transform.localEulerAngles.x <= 40) {
				bucket.transform.Rotate (Vector3.right * speed * Time.deltaTime);
			}
			//Rotates Bucket in downward direction
		}
	}
}
