/*
 * Runs one level's play session. It counts down a time limit taken from LevelInfoScript and shows
 * or hides the objective, pause, fail and complete dialogs along with the on-screen controls. On
 * success or failure it persists progress, XP and settings through PlayerPrefs. Scene changes
 * always write the target into the "NextScene" key and then load the scene named "Loading". The
 * isGameComplete and IsGameStarted flags together gate the countdown in Update.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameplayScript : MonoBehaviour
{

    public GameObject[] remainingControls;
  
    public GameObject ObjectiveDialog;
    public GameObject pauseDialog;
    public GameObject LevelFailDialog;
    public GameObject LevelCompleteDialog;
    public GameObject[] controls;
    public GameObject MainCamera;
    public GameObject Stars;
    public Text objectiveText;
    public GameObject EvadeUI;
    public GameObject greenBar;
    public GameObject redBar;
    /// <summary>
    /// Read from PlayerPrefs in Start, which overwrites the 0 set in Awake.
    /// </summary>
    int currentLevel;
    public bool isGameComplete;
    /// <summary>
    /// Either 1 or 2. It is a 1-based index into controlsArr.
    /// </summary>
    int selectedControls;
    public GameObject[] controlsArr;
    public GameObject ControlsButton;  
    public Sprite control1;
    public Sprite control2;

    public GameObject Map;
    public GameObject playerdot;

    public Material currentMat;
    public Material fakeCarMat;
    public Material Mat1;
    public Material Mat2;
    public Material Mat3;

    bool cameraClicked;
    public GameObject TimeBar;
    public Text TimeText;
    public Text GameOverText;
    public float totalTime;
    public bool IsGameStarted;
    public GameObject PauseButton;
    public bool isTrailerAttached;
    public Image GearButton;
    public Sprite gearF;
    public Sprite gearR;
    public bool isForward;
    void Awake()
    {
        currentLevel = 0;
        cameraClicked = false;
    }
    void Start()
    {
        isForward=true;
        PlayerPrefs.SetInt("IsForward",1);
        GearButton.sprite = gearF;
        isTrailerAttached = false;
        IsGameStarted=false;
        selectedControls = PlayerPrefs.GetInt("SelectedControls", 1);
        SetControls();
        isGameComplete = false;
        currentLevel = PlayerPrefs.GetInt("CurrentLevel", 1);
        print("Current Level Number = " + currentLevel);
        // Levels are 1-based and the timer array is 0-based, so level 1 reads
        // TrainingLevelTimer[0]. The array must hold at least currentLevel entries.
        totalTime = FindObjectOfType<LevelInfoScript>().TrainingLevelTimer[currentLevel - 1];
        print(totalTime);
    }


    /// <summary>
    /// Toggles the camera between smooth-follow and fixed modes by messaging the camera object;
    /// cameraClicked records which mode is active.
    /// </summary>
    public void changeCamera()
    {
      

        if (!cameraClicked)
        {
            cameraClicked = true;
            GameObject.Find("Main Camera").SendMessage("disableSmoothFollow");
            GameObject.Find("Main Camera").SendMessage("enableCamFixTo");
        }
        else if (cameraClicked)
        {
            cameraClicked = false;
            GameObject.Find("Main Camera").SendMessage("enableSmoothFollow");
            GameObject.Find("Main Camera").SendMessage("disableCamFixTo");
        }
    }

    /// <summary>
    /// Persists the choice, then activates the matching control set. The button shows the sprite of
    /// the other option, the one a click would switch to.
    /// </summary>
    void SetControls()
    {
        PlayerPrefs.SetInt("SelectedControls", selectedControls);
        controlsArr[selectedControls - 1].SetActive(true);
        if (selectedControls == 1)
        {
            //change the icon to next
            ControlsButton.GetComponent<Image>().sprite = control2;
        }
        else if (selectedControls == 2)
        {
            //change the icon to previous
            ControlsButton.GetComponent<Image>().sprite = control1;
        }
    }

    void Update()
    {
        // Countdown runs only after the objective dialog's OK sets IsGameStarted, and it stops
        // once any end state sets isGameComplete. Pausing sets timeScale to 0, which makes
        // deltaTime 0 and freezes the timer.
        if (!isGameComplete && IsGameStarted)
        {
            // Because the check is >= 0, the timer can go negative on one frame. TimeOver then
            // fires on the next frame and sets isGameComplete, so it fires only once. For example,
            // 0.01 minus a 0.02 frame gives -0.01, which shows "0 : 00"; then TimeOver runs.
            if (totalTime >= 0)
            {
                totalTime -= Time.deltaTime;

                TimeText.text = ToMinuteSeconds(totalTime);
            }
            else 
            {
           
                TimeOver();
            }

        }

    }

    public void okButtonClicked()
    {
        print("coming in time" + isGameComplete + IsGameStarted);
        GameObject.Find("buttonclick").audio.Play();
        HideObjectiveDialog();
        IsGameStarted = true;
    }

    public void pauseButtonClicked()
    {
        print("Total Levels Unlocked pause = " + PlayerPrefs.GetInt("TotalLevelsUnlocked", 1));
        print("CurrentLevel pause = " + PlayerPrefs.GetInt("CurrentLevel", 1));

        if (PlayerPrefs.GetInt("Ads", 0) != 1)
        {
            PelderixAdSdk.MelrovikAds.getInterestitial("Pause");
        }
        PelderixAdSdk.MelrovikAds.logScreen("Game Paused");
        GameObject.Find("buttonclick").audio.Play();
        // The message is sent to this GameObject's components, not to the camera.
        SendMessage("disableSmoothFollow");
        Time.timeScale = 0;
        ShowPauseDialog();
    }

    public void restartButtonClicked()
    {
        GameConstants.inGame = true;
        DropPassenger.startRunning = false;
        isGameComplete = false;
        // timeScale is global and survives scene loads, so it is reset here in case the game was
        // paused.
        Time.timeScale = 1f;
        GameObject.Find("buttonclick").audio.Play();
        // Reloads the current scene by name through the Loading scene.
        PlayerPrefs.SetString("NextScene", Application.loadedLevelName);
        Application.LoadLevel("Loading");
    }

    public void resumeButtonClicked()
    {
        GameObject.Find("buttonclick").audio.Play();
        SendMessage("enableSmoothFollow");
        Time.timeScale = 1f;
        HidePauseDialog();
    }

    public void homeButtonClicked()
    {
        print("Total Levels Unlocked home = " + PlayerPrefs.GetInt("TotalLevelsUnlocked", 1));
        print("CurrentLevel home= " + PlayerPrefs.GetInt("CurrentLevel", 1));

        DropPassenger.startRunning = false;
        isGameComplete = false;
        Time.timeScale = 1f;
        GameObject.Find("buttonclick").audio.Play();
        PlayerPrefs.SetString("NextScene", "MainMenu");
        Application.LoadLevel("Loading");
    }


    public void ShowObjectiveDialog()
    {
        HideControls();
        ObjectiveDialog.SetActive(true);
    }
    public void HideObjectiveDialog()
    {
        ShowControls();
        ObjectiveDialog.SetActive(false);
    }
    public void ShowPauseDialog()
    {
        HideControls();
        pauseDialog.SetActive(true);
    }
    public void HidePauseDialog()
    {
        ShowControls();
        pauseDialog.SetActive(false);
    }
    public void PlayHornSound()
    {
        GameObject.Find("HornSound").audio.Play();
    }
    public void StopHornSound()
    {
        GameObject.Find("HornSound").audio.Stop();
    }
    public void ShowGameOverDialog()
    {
        GameObject.Find("GPSound").audio.Stop();
        FindObjectOfType<AllEngineSounds>().DisableAllSounds();
        GameObject.Find("LevelFailSound").audio.Play();
        HideControls();
        LevelFailDialog.SetActive(true);
    }
    public void ShowLevelCompleteDialog()
    {
        HideControls();
        LevelCompleteDialog.SetActive(true);

        // Elapsed time is the level's limit minus the whole seconds left. A 120 s limit with 45.8
        // s left gives 120 - 45 = 75. This reads "CurrentLevel" without a default.
        StarClass.timeOfMissionCompleted = FindObjectOfType<LevelInfoScript>().TrainingLevelTimer[PlayerPrefs.GetInt("CurrentLevel") - 1]- (int)totalTime;

        StarClass.starMethod();
        int numberOfStars = StarClass.numberOfStars;


        
      
            // Each case clears the other two animator flags so only one star animation plays. A
            // star count outside 1–3 changes no flags.
            switch (numberOfStars)
            {
                case 3:
                    Stars.GetComponent<Animator>().SetBool("TwoStarAnimation", false);
                    Stars.GetComponent<Animator>().SetBool("OneStarAnimation", false);
                    Stars.GetComponent<Animator>().SetBool("ThreeStarAnimation", true);
                   
                    break;
                case 2: 
                    Stars.GetComponent<Animator>().SetBool("OneStarAnimation", false);
                    Stars.GetComponent<Animator>().SetBool("ThreeStarAnimation", false);
                    Stars.GetComponent<Animator>().SetBool("TwoStarAnimation", true);
                    break;
                case 1:
                    Stars.GetComponent<Animator>().SetBool("ThreeStarAnimation", false);
                    Stars.GetComponent<Animator>().SetBool("TwoStarAnimation", false);
                    Stars.GetComponent<Animator>().SetBool("OneStarAnimation", true);
                 
                    break;



            }
        
    }

    public void ShowControls()
    {
        GearButton.gameObject.SetActive(true);
        TimeBar.SetActive(true);
        // Reads the saved choice from PlayerPrefs rather than the field, which SetControls keeps
        // in sync. Only one set in controls is shown.
        int selectedControls = PlayerPrefs.GetInt("SelectedControls", 1);
        controls[selectedControls - 1].SetActive(true);
        foreach (GameObject obj in remainingControls)
        {
            obj.SetActive(true);
        }
    }
    /// <summary>
    /// Hides every control set, not just the selected one, so ShowControls can turn on exactly one.
    /// </summary>
    public void HideControls()
    {
        GearButton.gameObject.SetActive(false);
        TimeBar.SetActive(false);
        foreach (GameObject obj in controls)
        {
            obj.SetActive(false);
        }
        foreach (GameObject obj in remainingControls)
        {
            obj.SetActive(false);
        }
    }

    public void ShowEvadeUI()
    {
        EvadeUI.SetActive(true);
        TimeBar.SetActive(false);
        // Clearing IsGameStarted stops the countdown while the evade UI is shown.
        IsGameStarted = false;
        PauseButton.SetActive(false);
    }

    public void HideEvadeUI()
    {
        EvadeUI.SetActive(false);
    }

    void StartEvading()
    {
        SendMessage("disableSmoothFollow");
        isGameComplete = true;
        EvadeUI.SetActive(false);
        HideControls();
    }
    public void GameComplete()
    {
        // Unlocks the next level only when replaying the furthest unlocked level, with a cap at
        // level 10. Current 3 with 3 unlocked gives 4; replaying level 2 with 4 unlocked changes
        // nothing.
        if (PlayerPrefs.GetInt("CurrentLevel") < 10 && PlayerPrefs.GetInt("CurrentLevel") + 1 > PlayerPrefs.GetInt("TotalLevelsUnlocked") )
        {
            PlayerPrefs.SetInt("TotalLevelsUnlocked", PlayerPrefs.GetInt("TotalLevelsUnlocked", 1) + 1);
        }
        print("Total Levels Unlocked complete = " + PlayerPrefs.GetInt("TotalLevelsUnlocked", 1));
        print("CurrentLevel complete = " + PlayerPrefs.GetInt("CurrentLevel", 1));

        isGameComplete = true;
        int XP = PlayerPrefs.GetInt("XP", 0);
        XP = XP + 5000;
        PlayerPrefs.SetInt("XP", XP);
        PelderixAdSdk.MelrovikAds.logScreen("Level" + PlayerPrefs.GetInt("CurrentLevel", 1) + " Completed");
        GameObject.Find("GPSound").audio.Stop();
        GameObject.Find("LevelCompleteSound").audio.Play();
        ShowLevelCompleteDialog();
        // Setting "Ads" to 1 turns off interstitials; otherwise one is requested 2 seconds later.
        if (PlayerPrefs.GetInt("Ads", 0) != 1)
        { Invoke("ShowAds", 2); }
        //make the front part kinematic
        FindObjectOfType<FinalSelectedBus>().selectedTruck.transform.FindChild("Front").GetComponent<Rigidbody>().isKinematic = true;
    }

    public void InviteFriendsButtonClick()
    {
        PelderixAdSdk.MelrovikAds.sendAppInvite("Heavy Cargo Tractor Truck", "I am playing this game. You should also try it. Download Now.");
    }
    
    public void NextButtonClicked()
    {
        GameConstants.currentCheckPoint = 0;
        GameConstants.inGame = false;
        
        // Level 10 is the last, so Next from level 10 reloads "Gameplay10".
        if (PlayerPrefs.GetInt("CurrentLevel") < 10)
        {
            PlayerPrefs.SetInt("CurrentLevel", PlayerPrefs.GetInt("CurrentLevel") + 1);
        }
        print("Total Levels Unlocked = " + PlayerPrefs.GetInt("TotalLevelsUnlocked", 1));
        print("CurrentLevel = " + PlayerPrefs.GetInt("CurrentLevel", 1));
        // Resets saved checkpoint progress so the next scene starts from the beginning.
        PlayerPrefs.SetInt("CheckPointStatus", 0);
        DropPassenger.startRunning = false;
        isGameComplete = false;
        Time.timeScale = 1f;
        GameObject.Find("buttonclick").audio.Play();
        PlayerPrefs.SetString("NextScene", "Gameplay" + PlayerPrefs.GetInt("CurrentLevel"));
        Application.LoadLevel("Loading");
    }

   

    public void GameOver()
    {
        PelderixAdSdk.MelrovikAds.logScreen("Level" + PlayerPrefs.GetInt("CurrentLevel", 1) + " Failed");

        SendMessage("disableSmoothFollow");
        isGameComplete = true;
        ShowGameOverDialog();
        EvadeUI.SetActive(false);
        if (PlayerPrefs.GetInt("Ads", 0) != 1)
        { Invoke("ShowAds", 2); }

        //make the front part kinematic
        FindObjectOfType<FinalSelectedBus>().selectedTruck.transform.FindChild("Front").GetComponent<Rigidbody>().isKinematic = true;
    }

    /// <summary>
    /// Called from Update when the countdown runs out. Unlike GameOver, it leaves the truck's front
    /// rigidbody unchanged.
    /// </summary>
    public void TimeOver()
    {
        PelderixAdSdk.MelrovikAds.logScreen("Level" + PlayerPrefs.GetInt("CurrentLevel", 1) + " Failed");

        GameObject.Find("GPSound").audio.Stop();
        GameObject.Find("LevelFailSound").audio.Play();
        SendMessage("disableSmoothFollow");
        isGameComplete = true;
        ShowGameOverDialog();
        EvadeUI.SetActive(false);
        if (PlayerPrefs.GetInt("Ads", 0) != 1)
        { Invoke("ShowAds",2); }
    }

    public void ShowAds()
    {
        // Alternates between two interstitial placements by the parity of a counter. The counter
        // increments on every platform, though requests are made only on Android.
        if (GameConstants.AdShowTime % 2 == 0)
        {
            if (Application.platform == RuntimePlatform.Android)
            {
                PelderixAdSdk.MelrovikAds.getInterestitial("GamePlay");
            }
        }
        else
        {
            if (Application.platform == RuntimePlatform.Android)
            {
                PelderixAdSdk.MelrovikAds.getInterestitial("GamePlay1");
            }
        }
        GameConstants.AdShowTime++;
    }

    public void ControlSelectedButtonClicked()
    {
        GameObject.Find("buttonclick").audio.Play();

        controlsArr[selectedControls - 1].SetActive(false);
        // Cycles 1 → 2 → 1. The old set is deactivated first, so only one stays active.
        selectedControls++;
        if (selectedControls == 3)
        {
            selectedControls = 1;
        }
        SetControls();
    }

    public void HideTimeBar()
    {
        TimeBar.SetActive(false);
    }

    /// <summary>
    /// Truncates toward zero and pads seconds below 10. For example, 125.7 gives 2 min and 5 s,
    /// shown as "2 : 05"; 70 gives "1 : 10".
    /// </summary>
    private string ToMinuteSeconds(float time)
    {
        int minutes = (int)(time / 60);
        int seconds = (int)(time % 60);
       

        if (seconds >= 10)
        { 
            return minutes + " : " + seconds;
        }

        return minutes + " : 0" + seconds;
    }

    public void GearButtonClicked()
    { 
        if(isForward)
        {
            isForward = false;
            //Change the image to gear R
            GearButton.sprite = gearR;

            // Direction is persisted as 1 for forward and 0 for reverse under "IsForward".
            PlayerPrefs.SetInt("IsForward", 0);
        } 
        else
        {
            isForward = true;
            GearButton.sprite = gearF;
             PlayerPrefs.SetInt("IsForward", 1);
        }
    }

   
   
}
