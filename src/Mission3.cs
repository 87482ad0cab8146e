/*
 * Runs a timed shooting mission in which the player must kill eight soldiers within 65 seconds
 * before the bullets run out. Each frame, Update advances the countdown and then checks, in this
 * order, for running out of bullets, for time running out and for completion. Each outcome sets a
 * flag and uses Invoke to show its result screen two seconds later. Awake resets the kill count
 * and the static flags on DisableShoot and ButtonsManager, and the clock stays still while
 * ButtonsManager.ShowWtsMission is true. OnGUI draws the HUD, the briefing and the end stats, and
 * completion saves the best score and a progress marker in PlayerPrefs.
 */
using UnityEngine;

[System.Serializable]
public class Mission3 : MonoBehaviour
{
    /// <summary>
    /// Seconds that have passed while the countdown runs. Unlike Timer it is never clamped, and it
    /// is shown as "Used Time" on the completion stats.
    /// </summary>
    float UsedTimer;
	public GameObject canvasSlider ;
    /// <summary>
    /// Used only in the briefing text. The live countdown is Timer, so both values must change
    /// together or the briefing will be wrong.
    /// </summary>
    int TimerMission3 = 65;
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
    /// Remaining seconds, counted down and clamped at 0 by StartTimerFN. Values_Awake does not
    /// reset it, so each instance relies on this initializer.
    /// </summary>
    float Timer = 65;
    /// <summary>
    /// Kill target. Values_Awake assigns 8 again, so a change must be made in both places.
    /// </summary>
    int soldierMustKilled = 8;
    /// <summary>
    /// Static, so it keeps its value beyond this instance's lifetime; Values_Awake zeroes it at the
    /// start of the mission.
    /// </summary>
    public static int KilledSoldier;
    /// <summary>
    /// Cleared by every outcome, so Timer and UsedTimer freeze on the frame the mission ends.
    /// </summary>
    public bool TimerCountingNow = true;
    public float TimerScore;
    public int BulletsScore;
    public int ScoreSumation;
    public bool ShowGUI;
    /// <summary>
    /// Whichever failure sets its box first stops the other failure screen and the completion
    /// screen from being scheduled.
    /// </summary>
    public bool FailedTimerBox;
    public bool FailedBulletsBox;

    void Awake()
    {
        Values_Awake();
    }
    /// <summary>
    /// The order matters. If bullets and time run out on the same frame, FailedBulletsBox is
    /// already set when the timer check runs, so only the bullets-out screen is scheduled.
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
        if (Shoot.BulletNum <= 0)
        {
            // With a target of 8 this fails only below 7 kills. Running dry at 7 kills does not
            // fail here and leaves the timer check to decide.
            if (KilledSoldier < soldierMustKilled - 1)
            {
                TimerCountingNow = false;
                FailedBulletsBox = true;
				canvasSlider.SetActive(false);
                // Deferred by two seconds, and skipped once the time-out failure has claimed the
                // failure screen.
                if (FailedTimerBox == false)
                    Invoke("FailedBulletsOut", 2f);
            }

        }
    }
    /// <summary>
    /// Shows the out-of-bullets screen, sets DisableShoot.LevelFailedVar, hides the weapon objects
    /// and stops zoom and both breathing animations.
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
        // Runs on any frame with the clock at 0, whatever the kill count.
        if (Timer <= 0)
        {
            Jedar.SetActive(false);
            TranslateTankT90.EscabeTime = true;
        }
        if (Timer <= 0)
        {
            // Strict less-than, so reaching exactly 8 kills with the clock at 0 does not fail.
            if (KilledSoldier < soldierMustKilled)
            {
                TimerCountingNow = false;
                // Set at once here, whereas the bullets path sets it only in the delayed
                // FailedBulletsOut.
                DisableShoot.LevelFailedVar = true;
                FailedTimerBox = true;
				canvasSlider.SetActive(false);
                if (FailedBulletsBox == false)
                    Invoke("FailedTimeOut", 2f);
            }
        }
    }
    /// <summary>
    /// Time-out screen; unlike the bullets-out screen it also swaps smalljedar for JedarAroundMe.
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
        // Counts only while the briefing is hidden and no outcome has stopped the clock.
        // Time.deltaTime is scaled by Time.timeScale, which Values_Awake sets to 1.
        if (ButtonsManager.ShowWtsMission == false && TimerCountingNow == true)
        {
            Timer -= Time.deltaTime;
            UsedTimer += Time.deltaTime;
        }


        // Keeps the HUD from showing negative time and gives Scoring a non-negative base.
        if (Timer <= 0)
            Timer = 0;
    }
    void LevelCompleteFN()
    {
        // Equality, so a count that skips past 8 never completes the mission.
        if (KilledSoldier == soldierMustKilled)
        {
            TimerCountingNow = false;

            if (FailedTimerBox == false && FailedBulletsBox == false)
                Invoke("CompleteMission", 2f);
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
        // PlayerPrefs.GetInt returns 0 for a missing key, so the first completion with a positive
        // score is always stored.
        if (PlayerPrefs.GetInt("BestScoreL3") < ScoreSumation)
            PlayerPrefs.SetInt("BestScoreL3", ScoreSumation);
        GoLevel4.LevelIsDone = true;
        PlayerPrefs.SetInt("SavedLevel_L3_Done", 3);
    }
    void Scoring()
    {

        // Always true, because StartTimerFN clamps Timer at 0. For example, 12.37 seconds left and
        // 3 bullets give 123.7, truncated to 123, plus 30, for a total of 153.
        if (Timer >= 0)
        {
            TimerScore = Timer * 10;
            BulletsScore = Shoot.BulletNum * 10;

            ScoreSumation = (int)TimerScore + BulletsScore;
        }
    }
    /// <summary>
    /// Public reset of per-mission state. Setting ShowWtsMission to true holds the clock at its
    /// start until the briefing is dismissed.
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
        soldierMustKilled = 8;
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

        // Maps the 960x640 layout onto the real screen. On 1920x1080, every Rect is scaled by 2
        // horizontally and 1.6875 vertically.
        GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(Screen.width / 960.0f, Screen.height / 640.0f, 1));
        if (ShowDownGUI == false && MissionFailed == false && ButtonsManager.HideGuiWhenPause == false)
        {
            GUI.skin = TimerGui;
            GUI.Label(new Rect(10, 50, 250, 150), Timer.ToString("f2"));
        }
        if (MissionFailed == false && ShowDownGUI == false && ButtonsManager.HideGuiWhenPause == false)
        {
            GUI.skin = KilledGui;
            GUI.Label(new Rect(10, 40, 900, 900), "Bullets : " + Shoot.BulletNum.ToString());
            GUI.Label(new Rect(10, 130, 250, 150), KilledSoldier.ToString() + " / " + soldierMustKilled.ToString());
            GUI.skin = BulletNumGUI;
            GUI.Label(new Rect(10, 80, 900, 900), Shoot.BulletNum.ToString());
        }
        if (ShowDownGUI == false && MissionFailed == false && ButtonsManager.HideGuiWhenPause == false)
            GUI.skin = ScoreGui;

        // The score panel appears only after CompleteMission and only while both
        // zoomIn.ShowNumbers and ButtonsManager.ShowLevelComplete_GUI are true.
        if (zoomIn.ShowNumbers == true && ShowDownGUI == true && ButtonsManager.ShowLevelComplete_GUI == true)
        {
            GUI.skin = GuiSkinDown;
            GUI.Label(new Rect(320, 450, 400, 400), "Current Score : " + ScoreSumation.ToString("f0"));
            GUI.Label(new Rect(320, 500, 450, 400), "Your Best Score : " + PlayerPrefs.GetInt("BestScoreL3"));

        }

        if (zoomIn.ShowNumbers == true && ShowGUI == true && ButtonsManager.ShowLevelComplete_GUI)
        {
            GUI.skin = ShowCompleteGui;
            // The "f0" format rounds, so 33.6 used seconds show as 34.
            GUI.Label(new Rect(20, 450, 900, 900), "Used Time : " + UsedTimer.ToString("f0"));
            GUI.Label(new Rect(20, 500, 900, 900), "Used Bullets : " + Shoot.UsedBulletsNum);

        }
        // OnGUI can run several times per frame, so these hidden flags and the background object
        // are set again on every GUI event.
        if (ButtonsManager.ShowWtsMission == true)
        {
            zoomIn.WtsMissionHidden = false;
            Shoot.WtsMissionHidden = false;
            GUI.skin = WtsMission;
            WtsMissionBgTexture.SetActive(true);
            GUI.Label(new Rect(20, 450, 900, 900), " You have only " + TimerMission3.ToString() + " Seconds " + "to kill " + soldierMustKilled.ToString() + " Soldiers ");

        }
        else
        {
           WtsMissionBgTexture.SetActive(false);
           zoomIn.WtsMissionHidden = true;
           Shoot.WtsMissionHidden = true;
        }
    }

}
