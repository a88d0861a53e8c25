using UnityEngine;

/// <summary>
/// Shows the game's interstitials and the free cash rewarded video through the ad network.
/// </summary>
public class AdsLoader : MonoBehaviour
{
    public static AdsLoader instance;

    // Added to "TotalEarning" when a free cash video is watched to the end.
    public int reward = 500;

    void Awake()
    {
        instance = this;
    }

    public void MainMenu_Ads()
    {
        AdNetwork.ShowInterstitial();
    }
    public void PauseMenuAds()
    {
        AdNetwork.ShowInterstitial();
    }
    public void Pause_HomeAds()
    {
        AdNetwork.ShowInterstitial();
    }
    public void Pause_RestartAds()
    {
        AdNetwork.ShowInterstitial();
    }
    public void GameOver_HomeAds()
    {
        AdNetwork.ShowInterstitial();
    }
    public void GameOver_NextAds()
    {
        AdNetwork.ShowInterstitial();
    }
    public void GameOver_RestartAds()
    {
        AdNetwork.ShowInterstitial();
    }

    public void FreeCash()
    {
        AdNetwork.ShowRewardedVideo(OnRewardedVideoClosed);
    }

    void OnRewardedVideoClosed(bool watchedToEnd)
    {
        if (watchedToEnd)
        {
            PlayerPrefs.SetInt("TotalEarning", PlayerPrefs.GetInt("TotalEarning") + reward);
        }
    }
}
