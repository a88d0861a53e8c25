/*
 * Drives the main menu: a first-launch privacy-policy gate, a staged slide-in of the menu buttons,
 * a live coin display and a set of popup panels (exit, settings, privacy, shop, free cash). Each
 * panel has a bool flag that its open and close methods set alongside SetActive. Update reads
 * those flags, so Escape closes whichever single panel is open, or opens the exit panel when none
 * is. Buttons hand off to the ads, loading, purchasing and toast singletons or open store pages.
 */
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class MainManager : MonoBehaviour
{
    #region PUBLIC_VARIABLES

    [Header("Text")]
    public GameObject nativePlay;
    public TextMeshProUGUI totalCoin;
    [Header("Panel")]
    public GameObject settingPanel;
    public GameObject privacyPolicyPanel;
    public GameObject exitpanel;
    public GameObject shopPanel;
    public GameObject freeCashPanel;
    public GameObject loading;
    public GameObject unlockedPanel;
    [Header("Lean Tween")]
    public GameObject rateUs;
    public GameObject moreGame;
    public GameObject PrivacyBtn;
    public GameObject header, footer;

    [HideInInspector]
    bool isExit;
    #endregion

    #region PRIVATE_VARIABLES
    /// <summary>
    /// Panel flags; the Escape branches in Update act only when at most one of these or isExit is
    /// true.
    /// </summary>
    bool isSetting;
    bool isPrivacyPolicy;
    bool isShop;
    bool isFreeCash;
    #endregion

    #region UNITY_CALLBACKS

    void Start()
    {
        // GetInt returns 0 for a key that was never written, so a fresh install shows the privacy
        // panel until OnPrivacyPolicyAccept stores 1.
        if (PlayerPrefs.GetInt("FirstTime") == 0)
        {
                nativePlay.SetActive(false);
            privacyPolicyPanel.SetActive(true);
        }
        else
        {
            privacyPolicyPanel.SetActive(false);
            nativePlay.SetActive(true);

            StartCoroutine(Wait());
        }
        // A 1 left by another scene shows the unlocked panel once; the key is cleared first, so
        // later visits skip it.
        if(PlayerPrefs.GetInt("unlock") == 1)
        {
            PlayerPrefs.SetInt("unlock", 0);
            unlockedPanel.SetActive(true);
        }

        // Resets to normal speed, because the in-level exit and pause screens can leave the time
        // scale at 0.001 when another scene loads.
        Time.timeScale = 1f;
    }
    void Update()
    {
        // Rebuilt every frame from the saved total, so 250 shows as "$250".
        totalCoin.text = "$" + (PlayerPrefs.GetInt("TotalEarning"));
        // Opens the exit panel only when no panel flag is set; if two flags were ever true
        // together, no branch matches and Escape does nothing.
        if (Input.GetKeyDown(KeyCode.Escape) && !isExit && !isSetting && !isPrivacyPolicy && !isShop && !isFreeCash)

        {
            {
                isExit = true;
                exitpanel.SetActive(true);
            }
        }

        else if (Input.GetKeyDown(KeyCode.Escape) && isExit && !isSetting && !isPrivacyPolicy && !isShop && !isFreeCash)
        {
            isExit = false;
            exitpanel.SetActive(false);
        }

        else if (Input.GetKeyDown(KeyCode.Escape) && !isExit && isSetting && !isPrivacyPolicy && !isShop && !isFreeCash)
        {
            isSetting = false;
            settingPanel.SetActive(false);
        }

        else if (Input.GetKeyDown(KeyCode.Escape) && !isExit && !isSetting && isPrivacyPolicy && !isShop && !isFreeCash)
        {
            isPrivacyPolicy = false;
            nativePlay.SetActive(true);
            privacyPolicyPanel.SetActive(false);
        }

        else if (Input.GetKeyDown(KeyCode.Escape) && !isExit && !isSetting && !isPrivacyPolicy && isShop && !isFreeCash)
        {
            isShop = false;
            shopPanel.SetActive(false);
        }

        else if (Input.GetKeyDown(KeyCode.Escape) && !isExit && !isSetting && !isPrivacyPolicy && !isShop && isFreeCash)
        {
            // The free-cash panel opens over the shop with isShop cleared, so closing it hands the
            // shop flag back and the next Escape closes the shop.
            isShop = true;
            isFreeCash = false;
            freeCashPanel.SetActive(false);
        }
        
    }
    #endregion

    #region PUBLIC_METHODS

    public void OnExit()
    {
        isExit = true;
        exitpanel.SetActive(true);
        // Punch-scales the panel's first child to 1.5 over 1 s, so the panel needs at least one
        // child.
        iTween.PunchScale(exitpanel.transform.GetChild(0).gameObject, iTween.Hash("x", 1.5f, "y", 1.5f, "time", 1f));
    }
    public void OnExitYes()
    {
        Application.Quit();
    }
    public void OnExitNo()
    {
        isExit = false;
        exitpanel.SetActive(false);
    }
    public void OnSetting()
    {
        isSetting = true;
        settingPanel.SetActive(true);
        iTween.PunchScale(settingPanel.transform.GetChild(0).gameObject, iTween.Hash("x", 1.5f, "y", 1.5f, "time", 1f));
    }
    public void OnSettingNo()
    {
        isSetting = false;
        settingPanel.SetActive(false);
    }
    public void OnPlay()
    {
        loading.SetActive(true);
        // Requests the main-menu ad before the loading manager changes the scene.
        AdsLoader.instance.MainMenu_Ads();
        LoadingManager.instance.LoadLevel("Level Selection");
    }
    public void OnPrivacyPolicy()
    {
        isPrivacyPolicy = true;
        nativePlay.SetActive(false);
        privacyPolicyPanel.SetActive(true);
    }
    public void OnPrivacyPolicyAccept()
    {
        isPrivacyPolicy = false;
        privacyPolicyPanel.SetActive(false);
        nativePlay.SetActive(true);
        StartCoroutine(Wait());
        // Storing 1 makes Start skip the privacy panel and play the intro on later launches.
        PlayerPrefs.SetInt("FirstTime", 1);
    }
    public void OnPrivacyPolicyVisit()
    {
        // Leaves the panel and its flag as they are, so Escape still closes it.
        Application.OpenURL("https://docs.google.com/document/d/PRIVACY_POLICY_DOCUMENT_ID/edit");
    }
    public void OnShop()
    {
        isShop = true;
        shopPanel.SetActive(true);
    }
    public void OnShopBack()
    {
        isShop = false;
        shopPanel.SetActive(false);
    }
    public void OnFreeCashPanel()
    {
        // Cleared so the Escape chain in Update sees only isFreeCash; OnFreeCashBack sets it
        // again.
        isShop = false;
        isFreeCash = true;
        freeCashPanel.SetActive(true);
        iTween.PunchScale(freeCashPanel.transform.GetChild(0).gameObject, iTween.Hash("x", 1.5f, "y", 1.5f, "time", 1f));
    }
    public void OnFreeCashBack()
    {
        isShop = true;
        isFreeCash = false;
        freeCashPanel.SetActive(false);
    }
    public void OnWatchVideo()
    {
        // When offline, only a toast is shown and the free-cash ad is not requested.
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
           
            ToastPlugin.ToastHelper.ShowToast("No Internet Connection", false);
            return;
        }
        AdsLoader.instance.FreeCash();
    }
    public void OnRateUS()
    {
        // Opens the store page for this app's own identifier.
        Application.OpenURL("market://details?id=" + Application.identifier);
    }


    /// <summary>
    /// After 0.5 s the header and footer spring to the zero position, and after another 0.5 s the
    /// three side buttons follow over 0.1, 0.3 and 0.4 s. All tweens ignore the time scale.
    /// </summary>
    private IEnumerator Wait()
    {
        yield return new WaitForSeconds(.5f);
        LeanTween.move(header.GetComponent<RectTransform>(), Vector3.zero, 0.1f).setEaseSpring().setIgnoreTimeScale(true);
        LeanTween.move(footer.GetComponent<RectTransform>(), Vector3.zero, 0.1f).setEaseSpring().setIgnoreTimeScale(true);
        yield return new WaitForSeconds(.5f);
        LeanTween.move(rateUs.GetComponent<RectTransform>(), Vector3.zero, 0.1f).setEaseSpring().setIgnoreTimeScale(true);
        LeanTween.move(moreGame.GetComponent<RectTransform>(), Vector3.zero, 0.3f).setEaseSpring().setIgnoreTimeScale(true);
        LeanTween.move(PrivacyBtn.GetComponent<RectTransform>(), Vector3.zero, 0.4f).setEaseSpring().setIgnoreTimeScale(true);
    }
    public void OnPurchase(string id)
    {
        PurchasingScript.Instance.BuyProductID(id);
    }
    public void MoreGameLink()
    {
       
        Application.OpenURL("https://play.google.com/store/apps/dev?id=DEVELOPER_ID");
    }
    #endregion
}
