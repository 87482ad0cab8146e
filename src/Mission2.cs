/*
 * Runs one timed sniper mission in which the player must reach a kill count before a countdown
 * ends and before running out of bullets. Each frame, Update runs the timer and three outcome
 * checks in a fixed order. Each outcome is applied two seconds later through Invoke, which
 * disables shooting, hides the scope objects and shows either a failure object or the completion
 * screen with a score. State is shared through static fields on Shoot, DisableShoot, zoomIn and
 * ButtonsManager, and the kill count is a static here. OnGUI draws the HUD, the briefing and the
 * end numbers from the same flags.
 */
using UnityEngine;

public class Mission2 : MonoBehaviour {
    private float UsedTimer;
    public GameObject canvasSlider;
    private int TimerMission2;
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
    private float Timer;
    private int soldierMustKilled;
    /// <summary>
    /// Static, so all Mission2 instances share one count. It is reset to 0 in Values_Awake and
    /// compared with soldierMustKilled every frame.
    /// </summary>
    static public int KilledSoldier;
    public bool  TimerCountingNow;
    public float TimerScore;
    public int BulletsScore;
    public int ScoreSumation;
    public bool ShowGUI;
    public bool FailedTimerBox;
    public bool FailedBulletsBox;
    /// <summary>
    /// Sets the starting values of 45 seconds and 4 kills. Values_Awake sets the kill target again
    /// but not Timer, so the countdown starts from the value set here.
    /// </summary>
    public Mission2 (){
        TimerMission2 = 45;
        Timer = 45;
        soldierMustKilled = 4;
        TimerCountingNow = true;
    }
    public void Awake() {
        Values_Awake();
    }
    public void Update() {
        // Order matters. The bullets check runs before the timer check, so if both hold in the
        // same frame, FailedBulletsBox is already set and the time-out result is not scheduled.
        StartTimerFN();
        LevelFaildBulletsFN();
        LevelFaildTimerFN();
        LevelCompleteFN();
    }
    public void LevelFaildBulletsFN() {
        // This failure needs the kill count to be at least two short of the target. With 4
        // required, it fires for 0, 1 or 2 kills with no bullets left, but not for 3.
        if (Shoot.BulletNum <= 0 && KilledSoldier <soldierMustKilled-1) {
            TimerCountingNow = false;
            FailedBulletsBox = true;
            canvasSlider.SetActive(false);
            if (FailedTimerBox == false) {
                // The visible failure comes two seconds later, and this check runs again on every
                // frame while its condition holds.
                Invoke("FailedBulletsOut",2);
            }
        }
    }
    public void FailedBulletsOut() {
        DisableShoot.LevelFailedVar = true;
        HideTexturesAndObjects();
        MissionFailedBulletsOut.SetActive(true);
        MissionFailed = true;
        ShowDownGUI = false;
        zoomIn.Zooming = false;
        animation.Stop("Breathing"); animation.Stop("BreathZoom");
    }
    public void LevelFaildTimerFN() {
        if (Timer <= 0) {
            Jedar.SetActive(false);
            TranslateTankT90.EscabeTime = true;
        }
        // This failure compares against the full target, so with 4 required, 3 kills at time 0
        // still fail.
        if (Timer <= 0 && KilledSoldier <soldierMustKilled) {
            TimerCountingNow = false;
            DisableShoot.LevelFailedVar = true;
            FailedTimerBox = true;
                if (FailedBulletsBox == false) {
                    Invoke("FailedTimeOut",2);
                }
        }
    }
    public void FailedTimeOut() {
        HideTexturesAndObjects();
        MissionFailedTimerOut.SetActive(true);
        smalljedar.SetActive(false);
        JedarAroundMe.SetActive(true);
        ShowDownGUI = false;
        MissionFailed = true;
        zoomIn.Zooming = false;
        animation.Stop("Breathing"); animation.Stop("BreathZoom");
    }
    public void StartTimerFN() {
        // The countdown pauses while the briefing is up and stops once any outcome clears
        // TimerCountingNow.
        if (ButtonsManager.ShowWtsMission == false && TimerCountingNow == true) {
            Timer -= Time.deltaTime;
            UsedTimer += Time.deltaTime;
            if (Timer<=0) {
                Timer = 0;
            }
        }
    }
    public void LevelCompleteFN() {
        // Needs an exact match with the target. Completion is scheduled only if neither failure
        // flag is set.
        if (KilledSoldier == soldierMustKilled) {
            TimerCountingNow = false;
            canvasSlider.SetActive(false);
            if (FailedTimerBox == false  && FailedBulletsBox == false) {
                Invoke("CompleteMission",2);
            }
        }
    }

    public void CompleteMission() {
            Scoring();
            canvasSlider.SetActive(false);
            LevelCompleteTex.SetActive(true);
            HideTexturesAndObjects();
            DisableShoot.Levelfinished = true;
            ShowGUI = true;
            ShowDownGUI = true;
            Shoot.LevelIsEnd = true;
            zoomIn.Zooming = false;
            animation.Stop("Breathing"); animation.Stop("BreathZoom");
            // GetInt returns 0 for a missing key, so any positive first score becomes the best
            // score.
            if (PlayerPrefs.GetInt("BestScoreL2") < ScoreSumation) {
                PlayerPrefs.SetInt("BestScoreL2",ScoreSumation);
            }
            GoLevel3.LevelIsDone = true;
            PlayerPrefs.SetInt("SavedLevel_L2_Done" , 2 );
    }

    public void Scoring() {
        // Gives ten points per remaining second plus ten per remaining bullet, then truncates. For
        // example, 12.34 s and 5 bullets give 123.4 + 50 = 173.
        if (Timer >= 0) {
            TimerScore = Timer*10;
            BulletsScore = Shoot.BulletNum*10;
            ScoreSumation = (int)(TimerScore+BulletsScore);
        }
    }
    /// <summary>
    /// Puts the scene into its briefing state. ShowWtsMission is set true so the timer waits, the
    /// scope objects are shown, the result objects are hidden and the DisableShoot flags are
    /// cleared.
    /// </summary>
    public void Values_Awake() {
        canvasSlider.SetActive(true);
        MissionFailed = false;
        FailedTimerBox = false;
        FailedBulletsBox = false;
        Time.timeScale = 1;
        ShowDownGUI = false;
        UsedTimer = 0;
        WtsMissionBgTexture.SetActive(true);
        ButtonsManager.ShowWtsMission = true;
        MissionFailedBulletsOut.SetActive(false);
        MissionFailedTimerOut.SetActive(false);
        ShowGUI = false;
        TexturesObject.SetActive(true);
        SniperObject.SetActive(true);
        HandObj.SetActive(true);
        LevelCompleteTex.SetActive(false);
        KilledSoldier = 0;
        soldierMustKilled = 4;
        TimerScore = 0;
        BulletsScore = 0;
        ScoreSumation = 0;
        DisableShoot.LevelFailedVar = false;
        DisableShoot.Levelfinished = false;
        TimerCountingNow = true;
    }
    public void HideTexturesAndObjects() {
        TexturesObject.SetActive(false);
        SniperObject.SetActive(false);
        HandObj.SetActive(false);
    }
    public void OnGUI() {
        // The rectangles below use a 960x640 layout scaled to the screen, so on 1920x1280 each
        // unit is two pixels.
        Vector3 scale = new Vector3(Screen.width / 960.0f, Screen.height / 640.0f, 1.0f);
        GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, scale);
        if (ShowDownGUI == false && MissionFailed == false && ButtonsManager.HideGuiWhenPause == false) {
            GUI.skin = TimerGui;
            GUI.Label (new Rect(10,50,250,150), Timer.ToString("f2")); 
        }
        if (ShowDownGUI == false && MissionFailed == false && ButtonsManager.HideGuiWhenPause == false) {
            GUI.skin = KilledGui;
            GUI.Label (new Rect(10,130,250,150), KilledSoldier.ToString()+" / "+soldierMustKilled.ToString()); 
            GUI.skin = BulletNumGUI;
            GUI.Label (new Rect(10,80,900,900), Shoot.BulletNum.ToString());
        }
        if (ShowDownGUI == false && MissionFailed == false && ButtonsManager.HideGuiWhenPause == false) {
            GUI.skin = ScoreGui;
        }


        if (zoomIn.ShowNumbers == true && ShowDownGUI == true && ButtonsManager.ShowLevelComplete_GUI == true) {
            GUI.skin = GuiSkinDown;
            GUI.Label (new Rect(320,450,400,400), "Current Score : " +ScoreSumation.ToString("f0"));
            GUI.Label (new Rect(320,500,450,400), "Your Best Score : "+PlayerPrefs.GetInt("BestScoreL2").ToString());
        }
        if (zoomIn.ShowNumbers == true && ShowGUI == true && ButtonsManager.ShowLevelComplete_GUI == true) {
            GUI.skin = ShowCompleteGui;
            GUI.Label(new Rect(20,450,900,900),"Used Time : "+UsedTimer.ToString("f0"));
            GUI.Label(new Rect(20,500,900,900),"Used Bullets : "+Shoot.UsedBulletsNum.ToString());
        }

        // While the briefing is up, zoomIn and Shoot are told so, and the background object is
        // toggled on every GUI pass.
        if (ButtonsManager.ShowWtsMission == true) {
            zoomIn.WtsMissionHidden = false;
            Shoot.WtsMissionHidden = false;
            GUI.skin = WtsMission;
            WtsMissionBgTexture.SetActive(true);
            GUI.Label(new Rect(20,450,900,900)," You have only "+TimerMission2.ToString() + " Seconds " +"to kill "+soldierMustKilled.ToString()+" Soldiers ");

        } else {
            WtsMissionBgTexture.SetActive(false);
            zoomIn.WtsMissionHidden = true;
            Shoot.WtsMissionHidden = true;
        }
    }
}
