/*
 * Runs a settings menu for steering controls, sound, music and graphics quality, all stored in
 * PlayerPrefs. Awake snapshots the four stored values; the Set handlers apply a choice and write
 * it at once, while CancelSettings writes the snapshot back and reapplies it through
 * CheckSettings. Graphics moves one step at a time through tempValueofGraphics, and Update sets
 * the left and right arrows every frame from that value within 0 to 2. Controls 0, 1 and 2 mean no
 * wheel or accelerometer, steering wheel, and accelerometer; sound and music 0 is on and 1 is off.
 */
using UnityEngine;
using UnityEngine.UI;
 
public class GameSettingsManager : MonoBehaviour {

 
    public static GameSettingsManager instance;
    public GameObject [] controlsGlow;
    public GameObject [] musicglow ;
    public GameObject[] soundsGlow;
    public Text gfxText;
 
    //to set on off audio 
    public AudioSource soundAudioSource;
    public AudioSource musicAudioSource;

    /// <summary>
    /// Values read in Awake, the restore point for CancelSettings; tempValueofGraphics is the
    /// working level the arrows change.
    /// </summary>
    int gfxValue;
    int controlsValue;
    int soundsValue;
    int musicValue;
    int tempValueofGraphics;

    public Button leftGfxButton;
    public Button rightGfxButton;

    private void Awake()
    {
        instance = this;
        // A missing key reads as 0, so a first run starts at Low graphics, no-wheel controls, and
        // sound and music on.
        gfxValue = PlayerPrefs.GetInt("Graphics");
        controlsValue = PlayerPrefs.GetInt("Controls", 0);
        soundsValue = PlayerPrefs.GetInt("Sound" , 0);
        musicValue = PlayerPrefs.GetInt("Music", 0);//audio on
        tempValueofGraphics = gfxValue;
        
    }
    void Start () {
        
        // Writes sound and music back so both keys exist before CheckSettings reads them.
        PlayerPrefs.SetInt("Music", musicValue);
        PlayerPrefs.SetInt("Sound", soundsValue);
       
        CheckSettings();
        tempValueofGraphics = gfxValue;
	}
    private void Update()
    {
        SetLeftRightButtonsOfGfx(tempValueofGraphics, 0, 2);
    }



    void CheckSettings()
    {
        //  controls setting
        for (int i = 0; i < controlsGlow.Length; i++)
        {
            controlsGlow[i].SetActive(false);
        }
        // Each group first clears all its glows, then lights only the one matching the stored
        // index; a value outside the listed cases leaves every glow off and the steering flags
        // unchanged.
        if (PlayerPrefs.GetInt("Controls", 0) == 0)
        {
            RCC_Settings.Instance.useSteeringWheelForSteering = false;
            RCC_Settings.Instance.useAccelerometerForSteering = false;
            controlsGlow[0].SetActive(true);
        }
        else if (PlayerPrefs.GetInt("Controls", 0) == 1)
        {
            RCC_Settings.Instance.useSteeringWheelForSteering = true;
            RCC_Settings.Instance.useAccelerometerForSteering = false;
            controlsGlow[1].SetActive(true);

        }
        else if (PlayerPrefs.GetInt("Controls", 0) == 2)
        {
            RCC_Settings.Instance.useSteeringWheelForSteering = false;
            RCC_Settings.Instance.useAccelerometerForSteering = true;
            controlsGlow[2].SetActive(true);
        }
 

        // sound setting on off

        for (int i = 0; i < soundsGlow.Length; i++)
        { 
            soundsGlow[i].SetActive(false);
        }
        // Sound is switched by activating or deactivating the object holding soundAudioSource
        // rather than by muting it.
        if (PlayerPrefs.GetInt("Sound", 0) == 0)
        {
            soundsGlow[0].SetActive(true);

            soundAudioSource.gameObject.SetActive(true);
        }
        else if (PlayerPrefs.GetInt("Sound", 0) == 1)
        {
            soundsGlow[1].SetActive(true);

            soundAudioSource.gameObject.SetActive(false);
        }

        //  music
        for (int i = 0; i < musicglow.Length; i++)
        {
            musicglow[i].SetActive(false);
        }
        if (PlayerPrefs.GetInt("Music", 0) == 0)
        {
            musicglow[0].SetActive(true);
            musicAudioSource.gameObject.SetActive(true);

        }
        else if (PlayerPrefs.GetInt("Music", 0) == 1)
        {
            musicglow[1].SetActive(true);
            musicAudioSource.gameObject.SetActive(false);

        }
 
        //set graphics

        if (gfxValue == 0)
        {
            gfxText.text = "Low";
        }
        else if (gfxValue == 1)
        {
            gfxText.text = "Medium";
        }
        else if (gfxValue == 2)
        {
            gfxText.text = "High";
        }
        QualitySettings.SetQualityLevel(gfxValue);

    }


    /// <summary>
    /// Restores the four values read in Awake and applies them again: sources, glows, steering,
    /// graphics label and quality level, and the value the arrows move.
    /// </summary>
    public void CancelSettings()
    {
        musicAudioSource.Play();

        PlayerPrefs.SetInt("Graphics", gfxValue);
        PlayerPrefs.SetInt("Controls", controlsValue);
        PlayerPrefs.SetInt("Sound" , soundsValue);
        PlayerPrefs.SetInt("Music" , musicValue);
        tempValueofGraphics = gfxValue;
        CheckSettings();
    }
 
    public void SetGfxRight()
    {
        musicAudioSource.Play();
        // The range rests on Update: the right arrow is disabled at 2, so from 1 a press gives 2,
        // shows High, applies and saves quality 2, and the next frame disables the arrow.
        tempValueofGraphics++;
        if (tempValueofGraphics == 0)
        {
             gfxText.text = "Low";
         }
        else if (tempValueofGraphics == 1)
        {
             gfxText.text = "Medium";
        }
       else if (tempValueofGraphics == 2)
       {
            gfxText.text = "High" ;
       }
        QualitySettings.SetQualityLevel(tempValueofGraphics);
        PlayerPrefs.SetInt("Graphics", tempValueofGraphics);
    }
    public void SetGfxLeft()
    {
        musicAudioSource.Play();
        // Mirrors SetGfxRight; the left arrow is disabled at 0, which keeps the value from going
        // negative.
        tempValueofGraphics--; 
        if (tempValueofGraphics == 0)
        {
            gfxText.text = "Low";
        }
        else if (tempValueofGraphics == 1)
        {
            gfxText.text = "Medium";
        }
        else if (tempValueofGraphics == 2)
        {
            gfxText.text = "High";
        }
        QualitySettings.SetQualityLevel(tempValueofGraphics);
        PlayerPrefs.SetInt("Graphics", tempValueofGraphics);
    }

    public void SetSound(int _index)
    {
        musicAudioSource.Play();

        // An index other than 0 or 1 clears every glow, leaves the source as it is, and is still
        // saved.
        for (int i = 0; i < soundsGlow.Length; i++)
        {
            soundsGlow[i].SetActive(false);
        }
        if (_index == 0)
        {
            soundsGlow[_index].SetActive(true);
          
            soundAudioSource.gameObject.SetActive(true);
        }
        else if (_index == 1)
        {
            soundsGlow[_index].SetActive(true);

            soundAudioSource.gameObject.SetActive(false);
        }
        PlayerPrefs.SetInt("Sound" , _index);
    }
    public void SetMusic(int _index)
    {

        musicAudioSource.Play();

        // Same pattern as SetSound, applied to the music glows and musicAudioSource's object.
        for (int i = 0; i < musicglow.Length; i++)
        {
            musicglow[i].SetActive(false);
        }
        if (_index == 0)
        {
            musicglow[_index].SetActive(true);
            musicAudioSource.gameObject.SetActive(true);
        }
        else if(_index==1)
        {
            musicglow[_index].SetActive(true);
            musicAudioSource.gameObject.SetActive(false);
        }
        PlayerPrefs.SetInt("Music" , _index); 
    }


    public void SetControls(int _index)
    {
        musicAudioSource.Play();



        // Mirrors the control cases in CheckSettings and saves the index, so the next
        // CheckSettings lights the same glow.
        for (int i = 0; i < controlsGlow.Length; i++)
        {
            controlsGlow[i].SetActive(false);
        }
        if (_index == 0)
        {
            RCC_Settings.Instance.useSteeringWheelForSteering = false;
            RCC_Settings.Instance.useAccelerometerForSteering = false;
            controlsGlow[_index].SetActive(true);
        }
        else if (_index == 1)
        {
            RCC_Settings.Instance.useSteeringWheelForSteering = true;
            RCC_Settings.Instance.useAccelerometerForSteering = false;
            controlsGlow[_index].SetActive(true);

        }
        else if (_index == 2)
        {
            RCC_Settings.Instance.useSteeringWheelForSteering = false;
            RCC_Settings.Instance.useAccelerometerForSteering = true;
            controlsGlow[_index].SetActive(true);
        }
        PlayerPrefs.SetInt("Controls", _index);
    }

    void SetLeftRightButtonsOfGfx(int number , int min  , int max)
    {
        // Middle values enable both arrows, min disables only the left and max only the right;
        // e.g. 0 gives left off and right on, and a value outside the range enables both.
        if((number != min) && (number != max))
        {
            rightGfxButton.interactable = true;
            leftGfxButton.interactable = true;
        }
        if (number == min)
        {
            rightGfxButton.interactable = true;
            leftGfxButton.interactable = false;
        }
        if(number == max)
        {
            rightGfxButton.interactable = false;
            leftGfxButton.interactable = true;
        }
    }
    
}
