/*
 * Applies saved sound, music and shadow settings from PlayerPrefs when the gameplay scene starts,
 * and publishes itself through the static instance.
 */
using UnityEngine;

public class CheckQualitySettingsOnGamePlay : MonoBehaviour {

	public static CheckQualitySettingsOnGamePlay instance;
	public Light directionalLight;
	public GameObject soundSource;
	public GameObject musicSource;

    // Start is called before the first frame update
    void Start()
    {
        instance = this;
        CheckSettings();
    }
    void CheckSettings()
	{
		// A stored 0 or a missing key means on; any other value disables the AudioSource. "Music"
		// follows the same rule.
		if (PlayerPrefs.GetInt ("Sound", 0) == 0) {
			soundSource.GetComponent<AudioSource>(). enabled = true;
		} else {
			soundSource.GetComponent<AudioSource>(). enabled = false;
		}

		if (PlayerPrefs.GetInt ("Music", 0) == 0) {
			musicSource.GetComponent<AudioSource>(). enabled = true;
		} else {
			musicSource.GetComponent<AudioSource>(). enabled = false;
		}

		// "Graphics" 0 or missing gives soft shadows and 1 turns them off; any other value leaves
		// the light as it is.
		if (PlayerPrefs.GetInt ("Graphics", 0) == 0) {
            directionalLight.shadows = LightShadows.Soft;
		} else if (PlayerPrefs.GetInt ("Graphics", 0) == 1) {
			directionalLight.shadows = LightShadows.None;
		}
	}
}
