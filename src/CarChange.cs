/*
 * Drives a vehicle/level selection screen with one entry per cameraTargets element. An entry is
 * shown by activating its target's parent, and the camera is eased toward it every frame. The
 * "UnlockedLevel" value in PlayerPrefs decides which entries can be started. The arrow buttons
 * call LeftFun and RightFun to change activeObjectIdx, and NextBtnFun loads the matching "LevelN"
 * scene through LoadingManager. The isRateUS, isShop and isFreeCash flags record which panel is
 * open, so Escape closes that panel or, when none is open, returns to the main menu.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using ToastPlugin;
using UnityEngine.SceneManagement;

public class CarChange : MonoBehaviour
{
	/// <summary>
	/// Set in Awake; a later CarChange that wakes overwrites it.
	/// </summary>
	public static CarChange instance;
	public Text objectiveText,missionNum,number;
	public TextMeshProUGUI earning;
	public string[] messages;
    public GameObject rightButton, unlockit,leftButton,loading,nextbtn,rateUs,lockImage,freeCashPanel,shopPanel;
    /// <summary>
    /// Showing and hiding entries works on each target's parent object, not on the target itself.
    /// </summary>
    public Transform[] cameraTargets; //contains all game objects of children

    private bool isShop,isFreeCash;
	[Header("Sounds Effects")]
	public AudioClip click;
	private Camera mainCamera;
	private bool isLocked;
	private int unlockLevelNum;//unlock
	private AudioSource source;
	/// <summary>
	/// Zero-based; the level number shown and loaded is activeObjectIdx + 1.
	/// </summary>
	private int activeObjectIdx;//index of active object(from arrow btns)
	public Vector3 cameraOffset;  //contains the offset between container and each object
	private bool isRateUS;
	// Use this for initialization
	void Awake ()
	{
		instance = this;
		// A missing key reads as 0, so the first launch seeds progress at level 1.
		if (PlayerPrefs.GetInt ("UnlockedLevel") == 0) {
			PlayerPrefs.SetInt ("UnlockedLevel", 1);
			unlockLevelNum = PlayerPrefs.GetInt ("UnlockedLevel");
		} else {
			unlockLevelNum = PlayerPrefs.GetInt ("UnlockedLevel");
		}

		// "ShowRateUsPanel" is a one-shot request that is reset to 0 once checked. With "RateUs"
		// still 0 the panel always shows; with 1 it shows only on an even unlocked level, e.g. 4
		// shows and 5 does not.
		if (PlayerPrefs.GetInt ("ShowRateUsPanel", 0) == 1) {
			if (PlayerPrefs.GetInt ("RateUs", 0) == 0) {
				// The flag is set at once, while the panel appears half a second later.
				Invoke ("RateUsPanelShow", 0.5f);
				isRateUS = true;
				} else if (PlayerPrefs.GetInt ("RateUs", 0) == 1 && unlockLevelNum%2 == 0) {
					Invoke ("RateUsPanelShow", 0.5f);
					isRateUS = true;
					}
		PlayerPrefs.SetInt ("ShowRateUsPanel", 0);
		}
		PlayerPrefs.SetInt("Vehicle1", 1);
	}

	void Start ()
	{
		for (int i = 0; i < cameraTargets.Length; i++) {
			cameraTargets [i].transform.parent.gameObject.SetActive (false);
		}
		// messages is indexed by unlockLevelNum - 1, so it needs at least as many entries as
		// unlocked levels.
		objectiveText.GetComponent<Typing1>().Typer (messages [unlockLevelNum - 1], 0.2f);

		AudioListener.volume = 1;
		Time.timeScale = 1;		
		mainCamera = Camera.main;
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		source = Camera.main.GetComponent<AudioSource>();
		isLocked = false;
		// Selection starts on the highest unlocked entry, e.g. UnlockedLevel 3 selects index 2.
		activeObjectIdx =unlockLevelNum-1;
		cameraTargets[activeObjectIdx].transform.parent.gameObject.SetActive (true);
	}
	
	void Update ()
	{
		earning.text = "$ " + PlayerPrefs.GetInt ("TotalEarning");

		#region Camera Controls
		// Moves the camera toward a point 15 units behind the target along the camera's forward
		// axis, plus cameraOffset. At 60 fps the factor is about 0.083, so each frame closes
		// roughly 8% of the remaining gap. Rotation is copied outright.
		mainCamera.transform.position = Vector3.Lerp (mainCamera.transform.position,cameraTargets [activeObjectIdx].transform.position + -mainCamera.transform.forward * 15 + cameraOffset, Time.deltaTime * 5f);
		mainCamera.transform.rotation = cameraTargets [activeObjectIdx].transform.rotation;
		#endregion Camera Controls

		#region Button Controls
		// Runs every frame so that at index 0 only the right arrow is usable and at the last index
		// only the left one is.
		setLeftRightButtons (activeObjectIdx, 0, cameraTargets.Length - 1);
		#endregion Button Controls


		// The total shown is fixed at 10, whatever the length of cameraTargets.
		missionNum.text = (activeObjectIdx + 1) + "/10";
		number.text = (activeObjectIdx + 1) + "/10";

		// Each branch requires exactly one panel flag, or none to leave the screen. Closing free
		// cash restores the shop flag because that panel is opened from the shop.
		if (Input.GetKeyDown(KeyCode.Escape) && !isRateUS && !isShop && !isFreeCash) {
			loading.SetActive (true);
			LoadingManager.instance.LoadLevel ("Main Menu");
		} else if (Input.GetKeyDown(KeyCode.Escape) && isRateUS && !isShop && !isFreeCash) {
			rateUs.SetActive (false);
			isRateUS = false;
		} else if (Input.GetKeyDown(KeyCode.Escape) && !isRateUS && isShop && !isFreeCash) {
			isShop = false;
			shopPanel.SetActive (false);
		} else if (Input.GetKeyDown(KeyCode.Escape) && !isRateUS && !isShop && isFreeCash) {
			isFreeCash = false;
			isShop = true;
			freeCashPanel.SetActive (false);
		}
	}
	


	public void LeftFun ()
	{
		// Keeping the index in range depends on setLeftRightButtons having disabled this arrow at
		// index 0.
		activeObjectIdx--;
		for (int i = 0; i < cameraTargets.Length; i++) {
			cameraTargets [i].transform.parent.gameObject.SetActive (false);
		}
		cameraTargets [activeObjectIdx].transform.parent.gameObject.SetActive (true);
		// Entries up to unlockLevelNum (1-based) are playable: with 3 unlocked, index 2 shows its
		// message and index 3 shows the lock. A locked entry also stops the next button's bubble
		// animation.
		if (unlockLevelNum >= activeObjectIdx + 1)
		{
			objectiveText.GetComponent<Typing1>().Typer (messages [activeObjectIdx], 0.2f);
			nextbtn.GetComponent<BubbleFast>().enabled=true;
			lockImage.SetActive (false);
		}
		else {
			objectiveText.text = "Unlock It First";
			lockImage.SetActive (true);
			nextbtn.GetComponent<BubbleFast>().enabled=false;
		}
	}
	
	public void RightFun ()
	{
		// The mirror of LeftFun; at the last index the right arrow is disabled.
		activeObjectIdx++;
		for (int i = 0; i < cameraTargets.Length; i++) {
			cameraTargets [i].transform.parent.gameObject.SetActive (false);
		}
		cameraTargets [activeObjectIdx].transform.parent.gameObject.SetActive (true);

		if (unlockLevelNum >= activeObjectIdx + 1)
		{
			objectiveText.GetComponent<Typing1>().Typer (messages [activeObjectIdx], 0.2f);
			nextbtn.GetComponent<BubbleFast>().enabled=true;
			lockImage.SetActive (false);
		}
		else {
			objectiveText.text = "Unlock It First";
			lockImage.SetActive (true);
			nextbtn.GetComponent<BubbleFast>().enabled=false;
		}
	}

	public void TopGames()
	{
		Application.OpenURL ("https://play.google.com/store/apps/developer?id=Lanrazo");
	}

	public void RateUs()
	{
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.lanrazo.construction.simulator");
	}


	private void setLeftRightButtons (int number, int min, int max)
	{
		if (number != min && number != max) {
			rightButton.GetComponent<Button> ().interactable = true;
			leftButton.GetComponent<Button> ().interactable = true;
			}
		if (number == min) {
			rightButton.GetComponent<Button> ().interactable = true;
			leftButton.GetComponent<Button> ().interactable = false;
			}
		if (number == max) {
			rightButton.GetComponent<Button> ().interactable = false;
			leftButton.GetComponent<Button> ().interactable = true;
			}	
	}
	public void NextBtnFun()
	{
		// Uses the same unlock test as the arrows. The 1-based level is stored under "Level"
		// before its scene loads.
		if (unlockLevelNum >= activeObjectIdx + 1) {
			loading.SetActive (true);
			PlayerPrefs.SetInt ("Level", activeObjectIdx + 1);
			LoadingManager.instance.LoadLevel ("Level" + (activeObjectIdx + 1));
		} else {
			// For a locked entry, the unlockit notice springs into view regardless of timeScale,
			// and Go slides it back off-screen two seconds later.
			LeanTween.move (unlockit.GetComponent<RectTransform> (), new Vector3 (-176f, 0f, 0f), 0.5f).setEaseSpring ().setIgnoreTimeScale (true);
			LeanTween.delayedCall (2f, Go);
		}
	}

	public void BackFun()
	{
		loading.SetActive (true);
		LoadingManager.instance.LoadLevel ("Main Menu");		
	}
	void Go()
	{
		LeanTween.move (unlockit.GetComponent<RectTransform> (), new Vector3 (-2000f, 0f, 0f), 0.5f).setEaseSpring ().setIgnoreTimeScale (true);
	}

	void RateUsPanelShow()
	{
		rateUs.SetActive (true);
		CancelInvoke ("RateUsPanelShow");
	}

	public void Later()
	{
		rateUs.SetActive (false);
		isRateUS = false;
	}

	#region Shop

	public void OnShop()
	{
		isShop = true;
		shopPanel.SetActive (true);
	}

	public void OnShopBack()
	{
		isShop = false;
		shopPanel.SetActive (false);
	}

	public void OnFreeCashPanel()
	{
		// Free cash replaces the shop as the open panel; OnFreeCashBack and Escape return to the
		// shop state.
		isShop = false;
		isFreeCash = true;
		freeCashPanel.SetActive (true);
		iTween.PunchScale (freeCashPanel.transform.GetChild (0).gameObject, iTween.Hash ("x", 1.5f, "y", 1.5f, "time", 1f));
	}

	public void OnFreeCashBack()
	{
		isShop = true;
		isFreeCash = false;
		freeCashPanel.SetActive (false);
	}

	public void OnWatchVideo()
	{
		// When offline, a toast is shown instead of calling AdsLoader.
		if (Application.internetReachability == NetworkReachability.NotReachable)
		{
			ToastHelper.ShowToast("No Internet Connection", false);
		}
		else
		{
			AdsLoader.instance.FreeCash();
		}
	}

	public void OnPurchase(string id)
	{
		PurchasingScript.Instance.BuyProductID(id);
	}

	#endregion Shop
}
