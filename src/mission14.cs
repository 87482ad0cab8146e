/*
 * Runs one timed sniper mission: each frame Update counts the clock down, then checks for empty
 * ammo, then for the clock reaching zero, then for the kill target, and each outcome shows its end
 * screen two seconds later through Invoke. The flags FailedTimerBox and FailedBulletsBox link
 * these checks. Once either is set, it blocks the other failure screen and the completion.
 * Values_Awake must run first to reset the counters, the static kill count and the flags shared
 * with other classes. OnGUI then draws the HUD, the briefing or the result panels from that same
 * state.
 */
using UnityEngine;

public class Mission14 : MonoBehaviour {
	
	public GUITexture XToCloseTex;
	
	/// <summary>
	/// Seconds actually spent playing, shown on the result screen; it grows at the rate Timer
	/// shrinks but has no clamp.
	/// </summary>
	float UsedTimer;
	
	public GameObject canvasSlider ;

	/// <summary>
	/// Shown in the briefing text, and Values_Awake starts Timer from it. Timer's own start value
	/// must be changed with it.
	/// </summary>
	int TimerMission14=8;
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
	/// Kill target; Values_Awake assigns 2 again, so both places must change together.
	/// </summary>
	int soldierMustKilled=2;
	
	/// <summary>
	/// Static, so one count is shared by every instance and kept across scene loads until
	/// Values_Awake zeroes it.
	/// </summary>
	public static int KilledSoldier;

	public bool TimerCountingNow=true;
	/// <summary>
	/// Remaining seconds; Awake overwrites this from TimerMission14, and StartTimerFN clamps it at
	/// 0 so it never shows negative.
	/// </summary>
	float Timer=8.0f;

	public float  TimerScore;
	public int BulletsScore;

	public int ScoreSumation;

	public bool ShowGUI;
	
	public bool FailedTimerBox;
	public bool FailedBulletsBox;
	
	void Awake () {
		Values_Awake();
		
	}
	/// <summary>
	/// Order matters: the clock is decremented before the checks, so the frame that takes Timer to
	/// 0 also runs the timeout check.
	/// </summary>
	void Update () {
		StartTimerFN();
		LevelFaildBulletsFN();
		LevelFaildTimerFN();
		LevelCompleteFN();
	}

	void LevelFaildBulletsFN () {
		// With a target of 2 this fails only when ammo is out and KilledSoldier is 0; with one
		// kill made, play continues until the timer check decides.
		if (Shoot.BulletNum<=0 && KilledSoldier < (soldierMustKilled -1)) {
			TimerCountingNow =false;
			FailedBulletsBox =true;
			canvasSlider.SetActive(false);
			// If a timeout is already flagged, it takes precedence, so only one failure screen is
			// scheduled.
			if (!FailedTimerBox) Invoke("FailedBulletsOut", 2);
				}
		}
	
	void FailedBulletsOut() {
		DisableShoot.LevelFailedVar=true;
		HideTexturesAndObjects();
		MissionFailedBulletsOut.SetActive(true);

		MissionFailed=true;
		ShowDownGUI =false;
		zoomIn.Zooming=false;
		animation.Stop("Breathing");
		animation.Stop("BreathZoom");
		}
	
	void LevelFaildTimerFN () {
		// These run whenever Timer is 0, whatever the kill count.
		if (Timer<=0) {
			Jedar.SetActive(false);
			TranslateTankT90.EscabeTime=true;
			}
		// The kill target must still be unmet, so reaching it on the final frame counts as a win
		// rather than a timeout.
		if (Timer<=0 && KilledSoldier < soldierMustKilled) {
			TimerCountingNow =false;
			// Unlike the ammo branch, shooting is disabled at once here instead of after the
			// two-second delay.
			DisableShoot.LevelFailedVar=true;
			FailedTimerBox =true;
			canvasSlider.SetActive(false);
			if (!FailedBulletsBox) Invoke("FailedTimeOut", 2);
				}
		}
	
	void FailedTimeOut() {
		HideTexturesAndObjects();
		MissionFailedTimerOut.SetActive(true);
		
		smalljedar.SetActive(false);
		JedarAroundMe.SetActive(true);

		ShowDownGUI =false;
		MissionFailed=true;
		zoomIn.Zooming=false;
		animation.Stop("Breathing");
		animation.Stop("BreathZoom");
		}
	
	void StartTimerFN () {
		// Counting pauses while the briefing is up and stops for good once a fail or complete
		// check clears TimerCountingNow.
		if (!ButtonsManager.ShowWtsMission && TimerCountingNow) {
			Timer -= Time.deltaTime;
			UsedTimer += Time.deltaTime;
			if (Timer <= 0) Timer=0;
				}
		}
	
	void LevelCompleteFN () {
		// Reaching the target stops the clock; completion is scheduled only if neither failure
		// flag is set.
		if (KilledSoldier == soldierMustKilled) {
			TimerCountingNow=false;
			if (!FailedTimerBox &&!FailedBulletsBox) {
				TimerCountingNow=false;
				Invoke("CompleteMission", 2);
		}
		}
		}
	
	void CompleteMission () {
		Scoring();
		
			canvasSlider.SetActive(false);
		
		LevelCompleteTex.SetActive(true);
		HideTexturesAndObjects();
		DisableShoot.Levelfinished=true;
		ShowGUI=true;
		ShowDownGUI=true;
		Shoot.LevelIsEnd = true;
		
		zoomIn.Zooming=false;
		animation.Stop("Breathing");
		animation.Stop("BreathZoom");
		
		// PlayerPrefs.GetInt returns 0 for a missing key, so the first positive score becomes the
		// best.
		if (PlayerPrefs.GetInt("BestScoreL14")< ScoreSumation)
			PlayerPrefs.SetInt("BestScoreL14", ScoreSumation);
		
			GoLevel15.LevelIsDone = true;
			PlayerPrefs.SetInt("SavedLevel_L14_Done",14);
			}
	
	void Scoring () {
		// Example: 3.45 s left and 4 bullets give TimerScore 34.5, BulletsScore 40 and
		// ScoreSumation (int)74.5 = 74, since the cast drops the fraction.
		if (Timer >= 0 ) {
			TimerScore= Timer*10;
			BulletsScore = Shoot.BulletNum * 10;
			ScoreSumation= (int)(TimerScore + BulletsScore);
			}
		}
	
	public void Values_Awake () {
			// Puts every field back to its start so the mission can be replayed. CancelInvoke
			// drops any pending fail or complete call from an earlier run. Setting ShowWtsMission
			// starts with the briefing up and the clock stopped.
			canvasSlider.SetActive(true);
		
		MissionFailed = false;
		Time.timeScale=1.0f;
		ShowDownGUI =false;
		UsedTimer=0;
		Timer=TimerMission14;
		FailedTimerBox=false;
		FailedBulletsBox=false;
		CancelInvoke();
		WtsMissionBgTexture.SetActive(true);	
		ButtonsManager.ShowWtsMission=true;
		
		MissionFailedBulletsOut.SetActive(false);
		MissionFailedTimerOut.SetActive(false);
		ShowGUI=false;

		LevelCompleteTex.SetActive(false);
		TexturesObject.SetActive(true);
		SniperObject.SetActive(true);
		HandObj.SetActive(true);
		KilledSoldier =0;
		soldierMustKilled=2;
		TimerScore=0;
		BulletsScore = 0;
		ScoreSumation=0;
		DisableShoot.LevelFailedVar = false;
		DisableShoot.Levelfinished =false;
		TimerCountingNow =true;
	}
	
	public void HideTexturesAndObjects () {
		TexturesObject.SetActive(false);
		SniperObject.SetActive(false);
		HandObj.SetActive(false);
	}
	
	/// <summary>
	/// Draws in a 960 by 640 virtual space. On a 1920 by 1280 screen the scale is 2, so the timer
	/// label at (10,50) lands at (20,100).
	/// </summary>
	void OnGUI () {
		//to be sure GUI works with all sizes
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(Screen.width / 960.0f, Screen.height / 640.0f, 1.0f));
	

	// Timer, kill count and ammo show only during play, and are hidden after the result, after a
	// failure or while paused.
	if (!ShowDownGUI && !MissionFailed && !ButtonsManager.HideGuiWhenPause ) { 
			GUI.skin = TimerGui;
		// "f2" keeps two decimals, so 3.456 shows as 3.46.
		GUI.Label (new Rect (10,50,250, 150), Timer.ToString("f2"));
			}
		if (!ShowDownGUI && !MissionFailed && !ButtonsManager.HideGuiWhenPause ) { 
            GUI.skin = KilledGui;
		GUI.Label (new Rect (10,130,250, 150), KilledSoldier + " / "+ soldierMustKilled);
		
				GUI.skin = BulletNumGUI;
		GUI.Label (new Rect (10,80,900, 900), Shoot.BulletNum.ToString());
			}
			if (!ShowDownGUI && !MissionFailed && !ButtonsManager.HideGuiWhenPause ) 	GUI.skin = ScoreGui;

		
		
		// Score panel appears only after CompleteMission has set ShowDownGUI and both external
		// flags allow it.
		if (zoomIn.ShowNumbers && ShowDownGUI && ButtonsManager.ShowLevelComplete_GUI) {
			GUI.skin= GuiSkinDown;
			GUI.Label (new Rect (320,450,400, 400), "Current Score : " + ScoreSumation.ToString("f0") );
			GUI.Label (new Rect (320,500,450, 400), "Your Best Score : " + PlayerPrefs.GetInt("BestScoreL14"));
			
				}
		 
		 
		if (zoomIn.ShowNumbers && ShowGUI && ButtonsManager.ShowLevelComplete_GUI ) {
			GUI.skin= ShowCompleteGui;
			// "f0" rounds to whole seconds, so 7.6 shows as 8.
			GUI.Label (new Rect (20,450,900, 900),"Used Time : " + UsedTimer.ToString("f0"));
			GUI.Label (new Rect (20,500,900, 900),"Used Bullets : " + Shoot.UsedBulletsNum );
			
			

			}
			
		// The briefing flag also drives the background texture and both WtsMissionHidden flags on
		// every call, so they follow the briefing without separate bookkeeping.
		if (ButtonsManager.ShowWtsMission) {
			zoomIn.WtsMissionHidden=false;
			Shoot.WtsMissionHidden=false;
			GUI.skin = WtsMission;
			WtsMissionBgTexture.SetActive(true);
			GUI.Label (new Rect (20,450,900, 900), " You have only " +TimerMission14 + " Seconds " +"to kill "+ soldierMustKilled+" Soldiers ");
			} else { WtsMissionBgTexture.SetActive(false);
				zoomIn.WtsMissionHidden=true;
				Shoot.WtsMissionHidden=true;
				}
		}
}
