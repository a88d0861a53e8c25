/*
 * Shows the end-of-level panel chosen by the GameOver string in PlayerPrefs, unlocks the next
 * level on a first completion, and routes the menu, next, restart and Escape actions through
 * AdsLoader and LoadingManager. Keeps the screen awake while shown.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameOver : MonoBehaviour
{

	public GameObject loading, next, restart, menu, level_Completed, level_Failed;
	public AudioSource source;
	public AudioClip clip;
	int unlockpref;
	int levelpref;

	void Start()
	{
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		unlockpref = PlayerPrefs.GetInt("UnlockedLevel");
		levelpref = PlayerPrefs.GetInt("Level");

		if (PlayerPrefs.GetString("GameOver") == "LevelCompleted")
		{
			level_Completed.SetActive(true);

			// Unlocks the next level only when the level just played is the highest one unlocked,
			// so replaying an older level unlocks nothing, and level 10, the last, unlocks nothing.
			if (PlayerPrefs.GetInt("UnlockedLevel") == PlayerPrefs.GetInt("Level") && levelpref < 10)
			{
				PlayerPrefs.SetInt("UnlockedLevel", PlayerPrefs.GetInt("UnlockedLevel") + 1);
			}
			level_Completed.SetActive(true);
			// Level 10 has no next level, so its next button is disabled and its bubble effect
			// turned off.
			if (levelpref < 10)
			{
				next.GetComponent<Button>().interactable = true;
				next.GetComponent<bubbleEffect>().enabled = true;
			}
			else
			{
				next.GetComponent<Button>().interactable = false;
				next.GetComponent<bubbleEffect>().enabled = false;

			}
		}
		// Any other GameOver value shows neither panel.
		if (PlayerPrefs.GetString("GameOver") == "Failed")
		{
			level_Failed.SetActive(true);
			restart.GetComponent<bubbleEffect>().enabled = true;
			level_Failed.SetActive(true);

		}

	}

	private void Update()
	{
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			loading.SetActive(true);
			AdsLoader.instance.GameOver_HomeAds();
			LoadingManager.instance.LoadLevel("Level Selection");
		}
	}
	public void MenuFun()
	{
		loading.SetActive(true);
		AdsLoader.instance.GameOver_HomeAds();
		LoadingManager.instance.LoadLevel("Level Selection");

	}
	/// <summary>
	/// Returns to level selection like MenuFun and differs only in the ad call.
	/// </summary>
	public void Next()
	{
		loading.SetActive(true);
		AdsLoader.instance.GameOver_NextAds();
		LoadingManager.instance.LoadLevel("Level Selection");

	}
	public void GORestartFun()
	{
		// Resets the time scale to 1 before reloading; the scene name joins "Level" with the saved
		// number, so level 3 loads "Level3".
		Time.timeScale = 1f;
		AdsLoader.instance.GameOver_RestartAds();
		loading.SetActive(true);
		LoadingManager.instance.LoadLevel("Level" + PlayerPrefs.GetInt("Level"));

	}
	public void MoreGameLink()
	{
		Application.OpenURL("https://play.google.com/store/apps/dev?id=0000000000000000000");
	}
}
