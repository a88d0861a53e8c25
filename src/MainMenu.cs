/*
 * Runs the title screen: Escape toggles an exit dialog that Yes quits and No closes, and Play
 * shows a loading screen and loads the level-selection scene asynchronously. Every action first
 * plays the click clip through the main camera's AudioSource.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MainMenu : MonoBehaviour
{

    public GameObject loading, exitdlg;
    /// <summary>
    /// Tracks whether the exit dialog is open, so Escape alternates between opening and closing it;
    /// No clears it too, so the next Escape reopens the dialog.
    /// </summary>
    bool isExit;
    public AudioClip click;
    // Use this for initialization
    void Start()
    {
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape) && !isExit) {
            ClickFun();
            exitdlg.SetActive(true);
            isExit = true;
        }
        else if (Input.GetKeyDown(KeyCode.Escape) && isExit)
        {
            ClickFun();
            exitdlg.SetActive(false);
            isExit = false;
        }

    }
    void ClickFun()
    {
        Camera.main.GetComponent<AudioSource>().PlayOneShot(click, 1f);
    }
    public void Play()
    {
        ClickFun();
        loading.SetActive(true);
        SceneManager.LoadSceneAsync("Level Selection");
    }
    public void RateUs(string rateUs)
    {
        ClickFun();
        Application.OpenURL(rateUs);
    }
    public void Yes()
    {
        ClickFun();
        Application.Quit();
    }
    public void No()
    {
        ClickFun();
        exitdlg.SetActive(false);
        isExit = false;
    }
    

}
