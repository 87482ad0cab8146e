/*
 * Runs a timed sniper mission of 15 seconds and three kills. Update ticks the countdown and then
 * checks for running out of bullets, running out of time and reaching the kill target, in that
 * order. Each outcome is delayed two seconds through Invoke and then hides the scope objects and
 * shows a failure object or the completion screen. The failure flags make the first outcome block
 * the others. Shared state lives in static fields on Shoot, DisableShoot, zoomIn, ButtonsManager
 * and GoLevel22, and OnGUI draws from it.
 */
using UnityEngine;

public class Mission21 : MonoBehaviour {
    public GUITexture XToCloseTex;
    private float UsedTimer;
    public GameObject canvasSlider;
    private int TimerMission21;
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
    private int soldierMustKilled;
    /// <summary>
    /// Static, so one count serves every instance. It is zeroed by Values_Awake and compared with
    /// the target on each frame.
    /// </summary>
    static public int KilledSoldier;
    public bool  TimerCountingNow;
    private float Timer;
    public float TimerScore;
    public int BulletsScore;
    public int ScoreSumation;
    public bool ShowGUI;
    public bool FailedTimerBox;
    public bool FailedBulletsBox;
    /// <summary>
    /// Timer gets its only start value here, since Values_Awake leaves it alone. The target of 3
    /// kills is set again there.
    /// </summary>
    public Mission21 (){
        TimerMission21 = 15;
        soldierMustKilled = 3;
        TimerCountingNow = true;
        Timer = 15;
    }
    public void Awake() {
        Values_Awake();
    }
    public void Update() {
        // Because the bullets check runs first, a frame where bullets and time both run out
        // schedules only the bullets failure.
        StartTimerFN();
        LevelFaildBulletsFN();
        LevelFaildTimerFN();
        LevelCompleteFN();
    }
    public void LevelFaildBulletsFN() {
        // This failure requires being at least two kills short of the target. With 3 required, it
        // fires for 0 or 1 kills with no bullets left, but not for 2.
        if (Shoot.BulletNum <= 0 && KilledSoldier <soldierMustKilled-1) {
            TimerCountingNow = false;
            FailedBulletsBox = true;
            canvasSlider.SetActive(false);
            if (FailedTimerBox == false) {
                // Shown after two seconds. The check repeats on every frame while its condition
                // holds.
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
        // Checked against the full target, so 2 of 3 kills at time 0 still count as a failure.
        if (Timer <= 0 && KilledSoldier <soldierMustKilled) {
            TimerCountingNow = false;
            DisableShoot.LevelFailedVar = true;
            FailedTimerBox = true;
            canvasSlider.SetActive(false);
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
        // Paused during the briefing and stopped once an outcome clears TimerCountingNow. The
        // clamp keeps Timer from going below 0.
        if (ButtonsManager.ShowWtsMission == false && TimerCountingNow == true) {
            Timer -= Time.deltaTime;
            UsedTimer += Time.deltaTime;
            if (Timer<=0) {
                Timer = 0;
            }
        }
    }
    public void LevelCompleteFN() {
        // Requires the exact target. Completion is scheduled only while neither failure flag is
        // set.
        if (KilledSoldier == soldierMustKilled) {
            TimerCountingNow = false;
            if (FailedTimerBox == false  && FailedBulletsBox == false) {
                TimerCountingNow = false;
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
            // A missing key reads as 0, so any positive first score is stored as the best.
            if (PlayerPrefs.GetInt("BestScoreL21") < ScoreSumation) {
                PlayerPrefs.SetInt("BestScoreL21",ScoreSumation);
            }
            GoLevel22.LevelIsDone = true;
            PlayerPrefs.SetInt("SavedLevel_L21_Done" , 21 );
    }
    public void Scoring() {
        // Awards ten per remaining second and ten per remaining bullet, then truncates. For
        // example, 7.25 s and 4 bullets give 72.5 + 40 = 112.
        if (Timer >= 0) {
            TimerScore = Timer*10;
            BulletsScore = Shoot.BulletNum*10;
            ScoreSumation = (int)(TimerScore+BulletsScore);
        }
    }
    /// <summary>
    /// Called from Awake. It opens the briefing, which holds the timer, shows the scope objects,
    /// hides the result objects and clears the DisableShoot flags.
    /// </summary>
    public void Values_Awake() {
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
        soldierMustKilled = 3;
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
        // Rectangles are laid out for 960x640 and scaled, so on a 1440x960 screen each unit is 1.5
        // pixels.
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
            GUI.Label (new Rect(320,500,450,400), "Your Best Score : "+PlayerPrefs.GetInt("BestScoreL21").ToString());
        }
        if (zoomIn.ShowNumbers == true && ShowGUI == true && ButtonsManager.ShowLevelComplete_GUI == true) {
            GUI.skin = ShowCompleteGui;
            GUI.Label(new Rect(20,450,900,900),"Used Time : "+UsedTimer.ToString("f0"));
            GUI.Label(new Rect(20,500,900,900),"Used Bullets : "+Shoot.UsedBulletsNum.ToString());
        }
        // The briefing visibility is copied to zoomIn and Shoot on each GUI pass, and its
        // background object is shown or hidden to match.
        if (ButtonsManager.ShowWtsMission == true) {
            zoomIn.WtsMissionHidden = false;
            Shoot.WtsMissionHidden = false;
            GUI.skin = WtsMission;
            WtsMissionBgTexture.SetActive(true);
            GUI.Label(new Rect(20,450,900,900)," You have only "+TimerMission21.ToString() + " Seconds " +"to kill "+soldierMustKilled.ToString()+" Soldiers ");
        } else {
            WtsMissionBgTexture.SetActive(false);
            zoomIn.WtsMissionHidden = true;
            Shoot.WtsMissionHidden = true;
        }
    }
}
