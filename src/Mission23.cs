/*
 * Runs one timed sniper mission with a 45 second clock and 5 kills to reach. Update runs the
 * countdown, the empty-magazine check, the timeout check and the completion check in that order
 * each frame. Each result sets flags, stops the clock and schedules its end handler two seconds
 * later with Invoke. FailedTimerBox and FailedBulletsBox keep a second result from scheduling its
 * own screen. Values_Awake resets the shared static state, and OnGUI draws the HUD, the briefing
 * and the end screen from these fields.
 */
using UnityEngine;
using System;

public class Mission23 : MonoBehaviour
{
	public GUITexture XToCloseTex;

	float UsedTimer;
	public GameObject canvasSlider;


	/// <summary>
	/// Appears only in the briefing text. Timer starts at its own 45, so the two must match.
	/// </summary>
	int TimerMission23 = 45;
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
	/// Values_Awake sets this to 5 again, so a change is needed in both places.
	/// </summary>
	private int soldierMustKilled = 5;
    	/// <summary>
    	/// Static, so it is shared and survives a scene reload. Values_Awake zeroes it on each
    	/// load.
    	/// </summary>
    	[NonSerialized]
    	public static int KilledSoldier;
    
    	public bool TimerCountingNow = true;
	private float Timer = 45;
	public float TimerScore;
	public int BulletsScore;
	public int ScoreSumation;

    
    	public bool ShowGUI;
    
    	public bool FailedTimerBox;
    	public bool FailedBulletsBox;

	public void Awake()
	{
		Values_Awake();
	}

    	public void Update()
    	{
		StartTimerFN ();
		LevelFaildBulletsFN ();
		LevelFaildTimerFN ();
		LevelCompleteFN ();
	}


	public void LevelFaildBulletsFN ()
	{
		// With 5 required, an empty magazine fails the mission at 3 kills or fewer, but not at 4.
		if (Shoot.BulletNum <= 0 && KilledSoldier < soldierMustKilled - 1)
		{
			TimerCountingNow = false;
			FailedBulletsBox = true;
			canvasSlider.SetActive (false);		

			if (!FailedTimerBox)
			{
				Invoke ("FailedBulletsOut", 2f);
			}
		}
	}

	public void FailedBulletsOut ()
	{
		DisableShoot.LevelFailedVar = true;
		HideTexturesAndObjects ();
		MissionFailedBulletsOut.SetActive (true);
		MissionFailed = true;
		ShowDownGUI = false;
		
		zoomIn.Zooming = false;
		animation.Stop ("Breathing");
		animation.Stop ("BreathZoom");
	}

	
	
	public void LevelFaildTimerFN ()
	{
		// When time is up, Jedar is hidden and TranslateTankT90.EscabeTime is set, even if the
		// target was reached.
		if (Timer <= 0)
		{
			Jedar.SetActive (false);
			TranslateTankT90.EscabeTime = true;
		}
		if (Timer <= 0 && KilledSoldier < soldierMustKilled)
		{
			TimerCountingNow = false;
			DisableShoot.LevelFailedVar = true;
			FailedTimerBox = true;
			canvasSlider.SetActive (false);		

			// If a bullets failure is already flagged, it stands and no timeout screen is
			// scheduled.
			if (!FailedBulletsBox)
			{
				Invoke ("FailedTimeOut", 2);
			}
		}
	}

	public void FailedTimeOut ()
	{
		HideTexturesAndObjects ();
		MissionFailedTimerOut.SetActive (true);
		smalljedar.SetActive (false);
		JedarAroundMe.SetActive (true);	
		ShowDownGUI = false;
		MissionFailed = true;
		
		zoomIn.Zooming = false;
		animation.Stop ("Breathing");
		animation.Stop ("BreathZoom");
	}

	public void StartTimerFN ()
	{
		// The countdown pauses while the briefing shows and once any result has stopped it.
		if (!ButtonsManager.ShowWtsMission && TimerCountingNow)
		{
			Timer -= Time.deltaTime; 
			UsedTimer += Time.deltaTime;
			// The clamp keeps the displayed time at zero or above and keeps the Scoring guard
			// true.
			if (Timer <= 0)
			{
				Timer = 0;
			}			
		}
	}

	
	public void LevelCompleteFN ()
	{
		// This needs exactly 5 kills; a count that jumps past 5 never completes the mission.
		if (KilledSoldier == soldierMustKilled)
		{
			TimerCountingNow = false;
			
			if (!FailedTimerBox && !FailedBulletsBox)
			{			
				TimerCountingNow = false;
				Invoke ("CompleteMission", 2);
			}
		}
	}

	public void CompleteMission ()
	{
		Scoring ();
		canvasSlider.SetActive (false);
		LevelCompleteTex.SetActive (true);
		HideTexturesAndObjects ();
		
		DisableShoot.Levelfinished = true;
		ShowGUI = true;
		ShowDownGUI = true;
		
		Shoot.LevelIsEnd = true;
		
		zoomIn.Zooming = false;
		animation.Stop ("Breathing");
		animation.Stop ("BreathZoom");

		// GetInt gives 0 for an unset key, so the first positive score becomes the best score.
		if (PlayerPrefs.GetInt ("BestScoreL23") < ScoreSumation)
		{
			PlayerPrefs.SetInt ("BestScoreL23", ScoreSumation);
		}
		GoLevel24.LevelIsDone = true;
		PlayerPrefs.SetInt ("SavedLevel_L23_Done", 23);
	}



	public void Scoring ()
	{
		// Ten points per second left plus ten per bullet left, cut to an int. For example, 10.5 s
		// and 2 bullets give 105 + 20 = 125.
		if (Timer >= 0)
		{
			TimerScore = Timer * 10;
			BulletsScore = Shoot.BulletNum * 10;
			ScoreSumation = (int)(TimerScore + BulletsScore);
		}
	}

	public void Values_Awake ()
	{
		canvasSlider.SetActive (true);
		
		MissionFailed = false;

		Time.timeScale = 1;
		ShowDownGUI = false;	
		UsedTimer = 0;
		
		WtsMissionBgTexture.SetActive (true);
		// Raising the briefing holds StartTimerFN's countdown until the briefing is dismissed.
		ButtonsManager.ShowWtsMission = true;
		MissionFailedBulletsOut.SetActive (false);
		MissionFailedTimerOut.SetActive (false);
		ShowGUI = false;
		LevelCompleteTex.SetActive (false);
		
		TexturesObject.SetActive (true);
		SniperObject.SetActive (true);
		HandObj.SetActive (true);
        
		KilledSoldier = 0;
		soldierMustKilled = 5;
		
		TimerScore = 0;
		BulletsScore = 0;
		ScoreSumation = 0;
		
		DisableShoot.LevelFailedVar = false;
		DisableShoot.Levelfinished = false;
		TimerCountingNow = true;
	}
	
	public void HideTexturesAndObjects ()
	{
		TexturesObject.SetActive (false);
		SniperObject.SetActive (false);
		HandObj.SetActive (false);
	}

	public void OnGUI ()
	{
		// Positions are given on a 960 by 640 canvas and scaled to the screen. At 480 by 320 every
		// rect is halved.
		GUI.matrix = Matrix4x4.TRS (Vector3.zero,Quaternion.identity,new Vector3(Screen.width/960f,Screen.height/640f,1));

		if (!ShowDownGUI && !MissionFailed && !ButtonsManager.HideGuiWhenPause)
		{
			GUI.skin = TimerGui; 
			GUI.Label(new Rect(10, 50, 250, 150), Timer.ToString("f2"));
		}

		if (!ShowDownGUI && !MissionFailed && !ButtonsManager.HideGuiWhenPause)
		{
			GUI.skin = KilledGui;
			GUI.Label(new Rect(10, 130, 250, 150), KilledSoldier + " / " + soldierMustKilled);

			GUI.skin = BulletNumGUI;
			GUI.Label(new Rect(10, 80, 900, 900), Shoot.BulletNum.ToString());
		}


		// This block only assigns a skin; it draws nothing.
		if (!ShowDownGUI && !MissionFailed && !ButtonsManager.HideGuiWhenPause)
		{
			GUI.skin = ScoreGui;
		}

		
		// ShowDownGUI is set true only by CompleteMission, so these score lines show only on
		// success.
		if (zoomIn.ShowNumbers && ShowDownGUI && ButtonsManager.ShowLevelComplete_GUI)
		{
			GUI.skin = GuiSkinDown; 	
	
			GUI.Label(new Rect(320, 450, 400, 400), "Current Score : " + ScoreSumation.ToString("f0"));
			GUI.Label(new Rect(320, 500, 450, 400), "Your Best Score : " + PlayerPrefs.GetInt("BestScoreL23").ToString());

		}

		if (zoomIn.ShowNumbers && ShowGUI && ButtonsManager.ShowLevelComplete_GUI)
		{
			GUI.skin = ShowCompleteGui;

			GUI.Label(new Rect(20, 450, 900, 900), "Used Time : " + UsedTimer.ToString("f0"));
			GUI.Label(new Rect(20, 500, 900, 900), "Used Bullets : " + Shoot.UsedBulletsNum);
		}
		
		// Each frame this also keeps the WtsMissionHidden flags on zoomIn and Shoot in step with
		// the briefing.
		if (ButtonsManager.ShowWtsMission)
		{
			zoomIn.WtsMissionHidden = false;
			Shoot.WtsMissionHidden = false;
			GUI.skin = WtsMission;
			WtsMissionBgTexture.SetActive (true);
			GUI.Label(new Rect(20, 450, 900, 900), " You have only "+ TimerMission23 + " Seconds to kill " + soldierMustKilled + " Soldiers ");
		}
		else
		{
			WtsMissionBgTexture.SetActive (false);
			zoomIn.WtsMissionHidden = true;
			Shoot.WtsMissionHidden = true;
		}
	}
}
