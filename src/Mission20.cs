/*
 * Runs a short timed sniper mission of 8 seconds and one kill. Update runs the countdown and then
 * the bullets, time and completion checks in that order, and each outcome is applied two seconds
 * later through Invoke. The failure flags set by whichever check fires first keep the other
 * outcomes from scheduling their own result. Outcomes write to static fields on DisableShoot,
 * Shoot, zoomIn and GoLevel21 and store scores in PlayerPrefs. OnGUI reads the same flags to
 * choose between the HUD, the briefing and the end-of-level labels.
 */
using UnityEngine;

public class Mission20 : MonoBehaviour {
    public GUITexture XToCloseTex;
    private float UsedTimer;
    public GameObject canvasSlider;
    private int TimerMission20;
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
    /// Static and shared by all instances. Values_Awake resets it to 0, and LevelCompleteFN
    /// compares it with soldierMustKilled on each frame.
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
    /// Only Timer takes its start value here, because Values_Awake does not reset it. The kill
    /// target of 1 is set in both places.
    /// </summary>
    public Mission20 (){
        TimerMission20 = 8;
        soldierMustKilled = 1;
        TimerCountingNow = true;
        Timer = 8;
    }
    public void Awake() {
        Values_Awake();
    }
    public void Update() {
        // The bullets check comes before the timer check, so when both hold in one frame, only the
        // bullets failure is scheduled.
        StartTimerFN();
        LevelFaildBulletsFN();
        LevelFaildTimerFN();
        LevelCompleteFN();
    }
    public void LevelFaildBulletsFN() {
        // Compares against one less than the target. With soldierMustKilled at 1, the test is
        // KilledSoldier < 0.
        if (Shoot.BulletNum <= 0 && KilledSoldier <soldierMustKilled-1) {
            TimerCountingNow = false;
            FailedBulletsBox = true;
            canvasSlider.SetActive(false);
            if (FailedTimerBox == false) {
                // Applied after two seconds. This check repeats on every frame while its condition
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
        // Needs the full target, so with 1 required, reaching time 0 with no kill fails the
        // mission.
        if (Timer <= 0 && KilledSoldier <soldierMustKilled) {
            TimerCountingNow = false;
            DisableShoot.LevelFailedVar = true;
            FailedTimerBox = true;
            // Unlike the completion path, this failure also hides the slider at once, before the
            // delayed result.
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
        // Time counts only after the briefing is dismissed and until an outcome clears
        // TimerCountingNow. It is clamped at 0 so it never goes negative.
        if (ButtonsManager.ShowWtsMission == false && TimerCountingNow == true) {
            Timer -= Time.deltaTime;
            UsedTimer += Time.deltaTime;
            if (Timer<=0) {
                Timer = 0;
            }
        }
    }
    public void LevelCompleteFN() {
        // Needs an exact match with the target. The completion result is not scheduled once either
        // failure flag is set.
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
            // PlayerPrefs.GetInt gives 0 for a missing key, so the first positive score is saved
            // as the best.
            if (PlayerPrefs.GetInt("BestScoreL20") < ScoreSumation) {
                PlayerPrefs.SetInt("BestScoreL20",ScoreSumation);
            }
            GoLevel21.LevelIsDone = true;
            PlayerPrefs.SetInt("SavedLevel_L20_Done" , 20 );
    }
    public void Scoring() {
        // Uses ten points per second left plus ten per bullet left, then truncates. For example,
        // 3.5 s and 2 bullets give 35 + 20 = 55.
        if (Timer >= 0) {
            TimerScore = Timer*10;
            BulletsScore = Shoot.BulletNum*10;
            ScoreSumation = (int)(TimerScore+BulletsScore);
        }
    }
    /// <summary>
    /// Called from Awake. It shows the briefing by setting ShowWtsMission, which also holds the
    /// countdown, shows the scope objects, hides the result objects and clears the DisableShoot
    /// flags.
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
        soldierMustKilled = 1;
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
        // Every rectangle is in a 960x640 layout stretched to the screen, so at 480x320 each unit
        // is half a pixel.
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
            GUI.Label (new Rect(320,500,450,400), "Your Best Score : "+PlayerPrefs.GetInt("BestScoreL20").ToString());
        }
        if (zoomIn.ShowNumbers == true && ShowGUI == true && ButtonsManager.ShowLevelComplete_GUI == true) {
            GUI.skin = ShowCompleteGui;
            GUI.Label(new Rect(20,450,900,900),"Used Time : "+UsedTimer.ToString("f0"));
            GUI.Label(new Rect(20,500,900,900),"Used Bullets : "+Shoot.UsedBulletsNum.ToString());
        }
        // The briefing state is pushed to zoomIn and Shoot on each GUI pass, and the background
        // object follows it.
        if (ButtonsManager.ShowWtsMission == true) {
            zoomIn.WtsMissionHidden = false;
            Shoot.WtsMissionHidden = false;
            GUI.skin = WtsMission;
            WtsMissionBgTexture.SetActive(true);
            GUI.Label(new Rect(20,450,900,900)," You have only "+TimerMission20.ToString() + " Seconds " +"to kill "+soldierMustKilled.ToString()+" Soldiers ");
        } else {
            WtsMissionBgTexture.SetActive(false);
            zoomIn.WtsMissionHidden = true;
            Shoot.WtsMissionHidden = true;
        }
    }
}
