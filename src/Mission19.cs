/*
 * Runs one timed shooting mission: a kill count must be reached before a countdown ends and before
 * the bullets run out. Each frame, Update counts down while the briefing is closed, then checks
 * bullet failure, timer failure and completion in that order. Each outcome shows its screen
 * through a two-second Invoke. The failure flags and TimerCountingNow are shared by these checks
 * so that one end screen wins, and completion writes the best score and level progress to
 * PlayerPrefs. OnGUI draws the timer, kills and bullets during play and the score panels
 * afterwards.
 */
using System;
using UnityEngine;

[Serializable]
public class Mission19 : MonoBehaviour
{
	public GUITexture XToCloseTex;
	private float UsedTimer;
	public GameObject canvasSlider; 
	/// <summary>
	/// Used only in the briefing text; the countdown starts from Timer, so change both together.
	/// </summary>
	private int TimerMission19=20;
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
	private int soldierMustKilled=4;
	[NonSerialized]
	public static int KilledSoldier ;
	public bool TimerCountingNow=true;
	/// <summary>
	/// Seconds left; StartTimerFN clamps this at zero, so the Timer&lt;=0 checks below mean time
	/// has run out.
	/// </summary>
	private float Timer=20;
	public float TimerScore;
	public int BulletsScore;
	public int ScoreSumation;
	public bool ShowGUI;
	public bool FailedTimerBox;
	public bool FailedBulletsBox;

	 void Awake ()
	{
		Values_Awake();
	}

	 void Update ()
	{
		// The countdown runs first so the checks below see this frame's time.
		StartTimerFN();
		LevelFaildBulletsFN();
		LevelFaildTimerFN();
		LevelCompleteFN();
	}

	 void LevelFaildBulletsFN ()
	{
		// Fails only when at least two kills are still missing: with 4 required, 2 kills and no
		// bullets fails here, while 3 kills leaves the outcome to the timer check.
		if(Shoot.BulletNum<=0 && KilledSoldier<soldierMustKilled-1)
		{
			TimerCountingNow=false;
			FailedBulletsBox=true;
			canvasSlider.SetActive(false);
			// If both failures hit in one frame, this check runs first and sets FailedBulletsBox,
			// so the timer check skips scheduling its own screen.
			if(FailedTimerBox==false) Invoke("FailedBulletsOut",2);
		}
	}

	 void FailedBulletsOut ()
	{
		DisableShoot.LevelFailedVar=true;
		HideTexturesAndObjects();
		MissionFailedBulletsOut.SetActive(true);
		MissionFailed=true;
		ShowDownGUI=false;
		zoomIn.Zooming=false;
		animation.Stop("Breathing");
		animation.Stop("BreathZoom");
	}

	 void LevelFaildTimerFN ()
	{
		if(Timer<=0) 
		{
			Jedar.SetActive(false);
			TranslateTankT90.EscabeTime=true;
		}
		// The full count is used here, so the timer catches the case the bullet check leaves open,
		// such as 3 of 4 kills with no bullets.
		if(Timer<=0 && KilledSoldier<soldierMustKilled)
		{								
			TimerCountingNow=false;
			DisableShoot.LevelFailedVar=true;
			FailedTimerBox=true;
			canvasSlider.SetActive(false);
			if(FailedBulletsBox==false) Invoke("FailedTimeOut",2);
		}
	}

	 void FailedTimeOut ()
	{
		HideTexturesAndObjects();
		MissionFailedTimerOut.SetActive(true);
		smalljedar.SetActive(false);
		JedarAroundMe.SetActive(true);
		ShowDownGUI=false;
		MissionFailed=true;
		zoomIn.Zooming=false;
		animation.Stop("Breathing");
		animation.Stop("BreathZoom");
	}

	 void StartTimerFN ()
	{		
		// Values_Awake turns the briefing on, so nothing counts down until it is closed.
		if(!ButtonsManager.ShowWtsMission && TimerCountingNow)
		{
			Timer-=Time.deltaTime;
			UsedTimer+=Time.deltaTime;
			if(Timer<=0) Timer=0;
		}
	}

	 void LevelCompleteFN ()
	{
		if(KilledSoldier==soldierMustKilled)
		{
			TimerCountingNow=false;
			// A failure flagged earlier blocks completion even if the last kill comes afterwards.
			if(FailedTimerBox==false && FailedBulletsBox==false) 
			{
				TimerCountingNow=false;
				Invoke("CompleteMission",2);
			}
		}
	}

	 void CompleteMission ()
	{
		Scoring();
		canvasSlider.SetActive(false);
		LevelCompleteTex.SetActive(true);
		HideTexturesAndObjects();
		DisableShoot.Levelfinished=true;
		ShowGUI=true;
		ShowDownGUI=true;
		Shoot.LevelIsEnd=true;
		zoomIn.Zooming=false; 
		animation.Stop("Breathing");
		animation.Stop("BreathZoom");
		// PlayerPrefs.GetInt returns 0 for a missing key, so any positive first score is stored.
		if(PlayerPrefs.GetInt("BestScoreL19")<ScoreSumation) PlayerPrefs.SetInt("BestScoreL19",ScoreSumation);
		GoLevel20.LevelIsDone = true;
		PlayerPrefs.SetInt("SavedLevel_L19_Done",19); 
	}

	 void Scoring ()
	{
		if(Timer>=0)
		{ 
			// Ten points per second and per bullet left, truncated: 5.25 s and 1 bullet give 52.5
			// + 10 = 62.
			TimerScore = Timer*10;
			BulletsScore = Shoot.BulletNum*10;
			ScoreSumation = (int)(TimerScore + BulletsScore);			
		}
	}

	 /// <summary>
	 /// Resets static and global state on scene load, since statics and Time.timeScale keep values
	 /// from an earlier run.
	 /// </summary>
	 void Values_Awake ()
	{	
		canvasSlider.SetActive(true);
		MissionFailed=false;
		Time.timeScale=1;
		ShowDownGUI=false; 
		UsedTimer=0;
		WtsMissionBgTexture.SetActive(true);
		ButtonsManager.ShowWtsMission=true;
		MissionFailedBulletsOut.SetActive(false);
		MissionFailedTimerOut.SetActive(false);
		ShowGUI=false;
		LevelCompleteTex.SetActive(false);
		TexturesObject.SetActive(true);
		SniperObject.SetActive(true);
		HandObj.SetActive(true);
		KilledSoldier=0;
		soldierMustKilled=4;
		TimerScore=0;
		BulletsScore=0;
		ScoreSumation=0;
		DisableShoot.LevelFailedVar=false;
		DisableShoot.Levelfinished=false; 
		TimerCountingNow=true;
	}

	 void HideTexturesAndObjects ()
	{
		TexturesObject.SetActive(false);
		SniperObject.SetActive(false);
		HandObj.SetActive(false);
	}

	void OnGUI()
	{
		// Labels are laid out on a 960x640 grid scaled to the screen; at 1920x1080 the scale is 2
		// by 1.6875, so the label at 10, 130 draws at 20, 219.375.
		GUI.matrix=Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(Screen.width/960.0f, Screen.height/640.0f, 1));
		if(!ShowDownGUI && !MissionFailed && !ButtonsManager.HideGuiWhenPause)
		{
			GUI.skin=TimerGui;
			GUI.Label(new Rect(10,50,250,150),Timer.ToString("f2"));
		}
		if(!ShowDownGUI && !MissionFailed && !ButtonsManager.HideGuiWhenPause)
		{
			GUI.skin=KilledGui;
			GUI.Label(new Rect(10,130,250,150),KilledSoldier.ToString()+" / "+soldierMustKilled.ToString()); 
			GUI.skin=BulletNumGUI;
			GUI.Label(new Rect(10,80,900,900),Shoot.BulletNum.ToString());
		}
		if(!ShowDownGUI && !MissionFailed && !ButtonsManager.HideGuiWhenPause) GUI.skin=ScoreGui;
		if(zoomIn.ShowNumbers && ShowDownGUI && ButtonsManager.ShowLevelComplete_GUI)
		{
			GUI.skin=GuiSkinDown;							
			GUI.Label(new Rect(320,450,400,400), "Current Score : "+ ScoreSumation.ToString("f0"));
			GUI.Label(new Rect(320,500,450,400), "Your Best Score : "+ PlayerPrefs.GetInt("BestScoreL19").ToString());
		}
		if(zoomIn.ShowNumbers && ShowGUI && ButtonsManager.ShowLevelComplete_GUI)
		{
			GUI.skin=ShowCompleteGui;
			GUI.Label(new Rect(20,450,900,900),"Used Time : "+ UsedTimer.ToString("f0"));
			GUI.Label(new Rect(20,500,900,900),"Used Bullets : "+Shoot.UsedBulletsNum.ToString());
		} 
		if(ButtonsManager.ShowWtsMission)
		{
			zoomIn.WtsMissionHidden=false;
			Shoot.WtsMissionHidden=false;
			GUI.skin=WtsMission;
			WtsMissionBgTexture.SetActive(true);
			GUI.Label(new Rect(20,450,900,900)," You have only "+TimerMission19.ToString()+" Seconds "+"to kill "+soldierMustKilled.ToString()+" Soldiers "); 
		}
		else 
		{
			WtsMissionBgTexture.SetActive(false);
			zoomIn.WtsMissionHidden=true;
			Shoot.WtsMissionHidden=true;
		}
	}
}
