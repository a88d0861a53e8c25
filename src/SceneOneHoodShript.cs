/*
 * Per-level controller reached through a static instance. Mission scripts hide its controls and
 * set endPosition or gameOver, and each frame gameCalculation checks those flags, saves the
 * outcome in PlayerPrefs and loads the result scene. It also handles pause, resume, restart,
 * return to the menu and an exit panel opened with Escape. Pausing and the exit panel slow time to
 * 0.001 rather than stopping it, and resuming or closing sets it back to 1.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class SceneOneHoodShript : MonoBehaviour
{

    public static SceneOneHoodShript instance;  //FOR OTHER CLASSES TO ACCESS STATIC METHODS AND VARIABLES OF THIS CLASS

    public GameObject pauseMenu, loading, controls, exitpanel, missionFailed;

    public Text objectiveText;

    public string[] message;

    [HideInInspector]
    public bool isPause, gameOver, endPosition;
    [HideInInspector]
    public int earning, levelpref, counter, unlockpref;
    TimeSpan remainTime;


    public AudioSource source;
    public AudioClip click;
    GameObject map, allaudioSources;
    bool isExit;
    void Awake()
    {
        instance = this;
        levelpref = PlayerPrefs.GetInt("Level");
        unlockpref = PlayerPrefs.GetInt("UnlockedLevel");
    }
    public void Yes()
    {
        loading.SetActive(true);
        // Loads synchronously through SceneManager and leaves the time scale as it is.
        SceneManager.LoadScene("Level Selection");
    }
    public void No()
    {
        isExit = false;
        Time.timeScale = 1f;
        exitpanel.SetActive(false);
    }

    void Start()
    {
        allaudioSources = GameObject.Find("All Audio Sources");

        AudioListener.volume = 1f;

         // Types the first objective message into the text through its Typing component, with 0.2
         // passed as the second argument.
         objectiveText.GetComponent<Typing>().Typer(message[0], 0.2f);
        Time.timeScale = 1;
        counter = 1;
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
    }

    void Update()
    {
        gameCalculation();
        // Escape opens the exit panel when neither pause nor exit is active, resumes when paused,
        // and otherwise closes the exit panel.
        if (Input.GetKeyDown(KeyCode.Escape) && !isPause && !isExit)
        {
            Time.timeScale = 0.001f;
            exitpanel.SetActive(true);
            isExit = true;
        }
        else if (Input.GetKeyDown(KeyCode.Escape) && isPause)
        {
            ResumeFun();
        }
        else if (Input.GetKeyDown(KeyCode.Escape) && isExit)
        {

            Time.timeScale = 1f;
            exitpanel.SetActive(false);
            isExit = false;
        }
    }

    public void gameCalculation()
    {
        // Completion is checked first, so if both flags are set the level counts as completed; the
        // result string is saved before the GameOver scene loads.
        if (endPosition)
        {
            PlayerPrefs.SetString("GameOver", "LevelCompleted");
            loading.SetActive(true);

            LoadingManager.instance.LoadLevel("GameOver");

        }
        else if (gameOver)
        {
            {
                PlayerPrefs.SetString("GameOver", "Failed");
                loading.SetActive(true);

                LoadingManager.instance.LoadLevel("GameOver");

            }
        }
    }

    public void pauseFunction()
    {
        AdsLoader.instance.PauseMenuAds();
        // Switches off the All Audio Sources object found in Start and mutes the camera's source;
        // ResumeFun undoes both.
        allaudioSources.SetActive(false);
        // Only alpha changes here, while the mission scripts also clear blocksRaycasts.
        controls.GetComponent<CanvasGroup>().alpha = 0f;
        Time.timeScale = 0.001f;
        isPause = true;
        pauseMenu.SetActive(true);
        Camera.main.GetComponent<AudioSource>().mute = true;

    }

    public void MenuFun()
    {
        loading.SetActive(true);
        AdsLoader.instance.Pause_HomeAds();
        LoadingManager.instance.LoadLevel("Level Selection");
    }

    public void Pause_RestartFun()
    {
        AdsLoader.instance.Pause_RestartAds();
        Time.timeScale = 1f;

        controls.GetComponent<CanvasGroup>().alpha = 0f;

        loading.SetActive(true);
        // Restarts by reloading the active scene by name.
        LoadingManager.instance.LoadLevel(SceneManager.GetActiveScene().name);
    }

    public void ResumeFun()
    {
        allaudioSources.SetActive(true);
        Time.timeScale = 1f;
        controls.GetComponent<CanvasGroup>().alpha = 1f;
        pauseMenu.SetActive(false);
        Camera.main.GetComponent<AudioSource>().mute = false;
        isPause = false;
    }

}
