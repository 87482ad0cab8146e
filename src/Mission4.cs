/*
 * Runs the same countdown-and-kill-target flow as Mission3, but with 40 seconds and five soldiers.
 * Update checks for running out of bullets, time running out and completion, each of which
 * schedules its result screen with a two-second Invoke. Awake resets the shared static flags and
 * holds the clock until ButtonsManager.ShowWtsMission is false. Completion saves under the L4
 * PlayerPrefs keys and sets GoLevel5.LevelIsDone.
 */
using UnityEngine;

[System.Serializable]
public class Mission4 : MonoBehaviour
{
    /// <summary>
    /// Elapsed counting time, never clamped; shown as "Used Time" after completion.
    /// </summary>
    float UsedTimer;
	public GameObject canvasSlider ;
    /// <summary>
    /// Appears only in the briefing text. Timer holds the live value, so keep the two in step.
    /// </summary>
    int TimerMission4 = 40;
    public GameObject LevelCompleteTex;
    public GameObject Jedar;
    public GameObject MissionFailedTimerOut;
    public GameObject MissionFailedBulletsOut;
    public GameObject WtsMissionBgTexture;
    public bool ShowDownGUI;
    public GameObject smalljedar;
    public GameObject JedarAroundMe;
    public GameObject TexturesObject;
    public GameObject SniperObject;
    public GameObject HandObj;
    public bool MissionFailed;
    public GUISkin BulletNumGUI;
    public GUISkin TimerGui;
    public GUISkin ScoreGui;
    public GUISkin ShowCompleteGui;
    public GUISkin WtsMission;
    public GUISkin GuiSkinDown;
    public GUISkin KilledGui;
    /// <summary>
    /// Kill target, which Values_Awake sets to 5 again.
    /// </summary>
    int soldierMustKilled = 5;
    /// <summary>
    /// Static, so it outlives this instance; Values_Awake resets it to 0.
    /// </summary>
    public static int KilledSoldier;
    public bool TimerCountingNow = true;
    /// <summary>
    /// Remaining seconds. Values_Awake does not touch it, so it starts from this initializer.
    /// </summary>
    float Timer = 40;
    public float TimerScore;
    public int BulletsScore;
    public int ScoreSumation;
    public bool ShowGUI;
    public bool FailedTimerBox;
    /// <summary>
    /// Whichever failure flag is set first blocks the other failure screen and the completion
    /// screen.
    /// </summary>
    public bool FailedBulletsBox;


    void Awake()
    {
        Values_Awake();
    }
    /// <summary>
    /// Bullets are checked before time, so on a frame where both run out only the bullets-out
    /// screen is scheduled.
    /// </summary>
    void Update()
    {
        StartTimerFN();
        LevelFaildBulletsFN();
        LevelFaildTimerFN();
        LevelCompleteFN();
    }
    void LevelFaildBulletsFN()
    {
        // Without braces the inner if is the whole body. With a target of 5, failure needs fewer
        // than 4 kills, so 4 kills with no bullets is left to the timer.
        if (Shoot.BulletNum <= 0 )

            if (KilledSoldier < soldierMustKilled - 1)
            {
                TimerCountingNow = false;
                FailedBulletsBox = true;
				canvasSlider.SetActive(false);

                // Delayed by two seconds, and skipped if the time-out failure came first.
                if (FailedTimerBox == false)
                    Invoke("FailedBulletsOut", 2f);
            }
    }
    /// <summary>
    /// Shows the bullets-out screen, sets DisableShoot.LevelFailedVar, hides the weapon objects and
    /// stops zoom and the breathing animations.
    /// </summary>
    void FailedBulletsOut()
    {
        DisableShoot.LevelFailedVar = true;
        HideTexturesAndObjects();
        MissionFailedBulletsOut.SetActive(true);
        MissionFailed = true;
        ShowDownGUI = false;
        zoomIn.Zooming = false;
        animation.Stop("Breathing");
        animation.Stop("BreathZoom");
    }
    void LevelFaildTimerFN()
    {
        // Happens at zero time regardless of kills.
        if (Timer <= 0)
        {
            Jedar.SetActive(false);
            TranslateTankT90.EscabeTime = true;
        }


        // Exactly 5 kills at zero time is not a failure, so completion can still fire.
        if (Timer <= 0)
            if (KilledSoldier < soldierMustKilled)
            {
                TimerCountingNow = false;
                // Set immediately, whereas the bullets path sets it only in the delayed callback.
                DisableShoot.LevelFailedVar = true;
                FailedTimerBox = true;
				canvasSlider.SetActive(false);

                if (FailedBulletsBox == false)
                    Invoke("FailedTimeOut", 2f);
            }
    }
    /// <summary>
    /// Time-out screen; also replaces smalljedar with JedarAroundMe.
    /// </summary>
    void FailedTimeOut()
    {

        HideTexturesAndObjects();
        MissionFailedTimerOut.SetActive(true);
        smalljedar.SetActive(false);
        JedarAroundMe.SetActive(true);
        ShowDownGUI = false;
        MissionFailed = true;
        zoomIn.Zooming = false;

        animation.Stop("Breathing");
        animation.Stop("BreathZoom");

    }
    void StartTimerFN()
    {
        // Frozen while the briefing is shown and after any outcome clears TimerCountingNow.
        if (ButtonsManager.ShowWtsMission == false && TimerCountingNow == true)
        {
            Timer -= Time.deltaTime;
            UsedTimer += Time.deltaTime;
        }

        // Stops the clock below zero, which keeps Timer.ToString("f2") and the score base
        // non-negative.
        if (Timer <= 0)
            Timer = 0;
    }
    void LevelCompleteFN()
    {
        // Requires exactly 5 kills. The clock stops first, so UsedTimer and Timer no longer change
        // while the screen waits.
        if (KilledSoldier == soldierMustKilled)
        {
            TimerCountingNow = false;

            if (FailedTimerBox == false && FailedBulletsBox == false)
            {
                TimerCountingNow = false;
                Invoke("CompleteMission", 2f);
            }
        }
    }
    void CompleteMission()
    {
        Scoring();
		canvasSlider.SetActive(false);
        LevelCompleteTex.SetActive(true);
        HideTexturesAndObjects();
        DisableShoot.Levelfinished = true;
        ShowGUI = true;
        ShowDownGUI = true;
        Shoot.LevelIsEnd = true;
        zoomIn.Zooming = false;
        animation.Stop("Breathing");
        animation.Stop("BreathZoom");
        // A missing key reads as 0, so any positive first score becomes the best.
        if (PlayerPrefs.GetInt("BestScoreL4") < ScoreSumation)
            PlayerPrefs.SetInt("BestScoreL4", ScoreSumation);
        GoLevel5.LevelIsDone = true;

        // Stores the level number 4 as a progress marker under its own key.
        PlayerPrefs.SetInt("SavedLevel_L4_Done", 4);
    }
    void Scoring()
    {

        // Always true after clamping. For example, 7.5 seconds left and 2 bullets give 75 plus 20,
        // for a total of 95.
        if (Timer >= 0)
        {
            TimerScore = Timer * 10;
            BulletsScore = Shoot.BulletNum * 10;

            ScoreSumation = (int)TimerScore + BulletsScore;
        }
    }
    /// <summary>
    /// Public reset routine. It restores Time.timeScale to 1, re-shows the briefing and clears the
    /// DisableShoot flags.
    /// </summary>
    public void Values_Awake()
    {
		canvasSlider.SetActive(true);
        MissionFailed = false;
        Time.timeScale = 1;
        ShowDownGUI = false;
        UsedTimer = 0;
        WtsMissionBgTexture.SetActive(true);
        ButtonsManager.ShowWtsMission = true;
        MissionFailedBulletsOut.SetActive(false);
        MissionFailedTimerOut.SetActive(false);
        ShowGUI = false;
        LevelCompleteTex.SetActive(false);
        TexturesObject.SetActive(true);
        SniperObject.SetActive(true);
        HandObj.SetActive(true);
        KilledSoldier = 0;
        soldierMustKilled = 5;
        TimerScore = 0;
        BulletsScore = 0;
        ScoreSumation = 0;
        DisableShoot.LevelFailedVar = false;
        DisableShoot.Levelfinished = false;
        TimerCountingNow = true;
    }
    void HideTexturesAndObjects()
    {
        TexturesObject.SetActive(false);
        SniperObject.SetActive(false);
        HandObj.SetActive(false);
    }

    // Create a screen with Guis
    void OnGUI()
    {
        // Scales a 960x640 layout to the screen, for example by 1.333 and 1.125 on a 1280x720
        // display.
        GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(Screen.width / 960.0f, Screen.height / 640.0f, 1));
        if (ShowDownGUI == false && MissionFailed == false && ButtonsManager.HideGuiWhenPause == false)
        {
            GUI.skin = TimerGui;
            GUI.Label(new Rect(10, 50, 250, 150), Timer.ToString("f2"));
        }
        if (ShowDownGUI == false && MissionFailed == false && ButtonsManager.HideGuiWhenPause == false)
        {
            // Shows the kill count and the bare bullet number; unlike Mission3, there is no
            // "Bullets :" label.
            GUI.skin = KilledGui;
            GUI.Label(new Rect(10, 130, 250, 150), KilledSoldier.ToString() + " / " + soldierMustKilled.ToString());
            GUI.skin = BulletNumGUI;
            GUI.Label(new Rect(10, 80, 900, 900), Shoot.BulletNum.ToString());
        }
        if (ShowDownGUI == false && MissionFailed == false && ButtonsManager.HideGuiWhenPause == false)
            GUI.skin = ScoreGui;

        // Needs CompleteMission to have set ShowDownGUI, plus both external show flags.
        if (zoomIn.ShowNumbers == true && ShowDownGUI == true && ButtonsManager.ShowLevelComplete_GUI == true)
        {
            GUI.skin = GuiSkinDown;
            GUI.Label(new Rect(320, 450, 400, 400), "Current Score : " + ScoreSumation.ToString("f0"));
            GUI.Label(new Rect(320, 500, 450, 400), "Your Best Score : " + PlayerPrefs.GetInt("BestScoreL4"));

        }

        // Used time is rounded by "f0", so 18.5 to 19 (an exact .5 rounds away from zero).
        if (zoomIn.ShowNumbers == true && ShowGUI == true && ButtonsManager.ShowLevelComplete_GUI)
        {
            GUI.skin = ShowCompleteGui;
            GUI.Label(new Rect(20, 450, 900, 900), "Used Time : " + UsedTimer.ToString("f0"));
            GUI.Label(new Rect(20, 500, 900, 900), "Used Bullets : " + Shoot.UsedBulletsNum);

        }
        // OnGUI can run several times per frame, so these flags and the background object are
        // reapplied on every GUI event.
        if (ButtonsManager.ShowWtsMission == true)
        {
            zoomIn.WtsMissionHidden = false;
            Shoot.WtsMissionHidden = false;
            GUI.skin = WtsMission;
            WtsMissionBgTexture.SetActive(true);
            GUI.Label(new Rect(20, 450, 900, 900), " You have only " + TimerMission4.ToString() + " Seconds " + "to kill " + soldierMustKilled.ToString() + " Soldiers ");
        }
        else
        {
            WtsMissionBgTexture.SetActive(false);
            zoomIn.WtsMissionHidden = true;
            Shoot.WtsMissionHidden = true; 
        }
    }

}
