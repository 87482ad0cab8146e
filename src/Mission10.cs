/*
 * Controls a 35-second mission to kill three soldiers. Values_Awake restores shared state and
 * raises the briefing, and every Update advances the clock, then tests for running out of bullets,
 * running out of time and reaching the kill count. Each outcome is applied two seconds later
 * through Invoke and hides the scope view; a win also scores and saves progress for the next
 * level.
 */
using System;
using UnityEngine;

[Serializable]
public class Mission10 : MonoBehaviour
{
public GUITexture XToCloseTex;
private float UsedTimer;
public GameObject canvasSlider;
	/// <summary>
	/// Feeds only the briefing sentence; Timer holds the live countdown with the same starting
	/// value.
	/// </summary>
	private int TimerMission10 = 35;
public GameObject LevelCompleteTex;
public GameObject Jedar;
public GameObject MissionFailedTimerOut;
public GameObject MissionFailedBulletsOut;
public GameObject WtsMissionBgTexture;
public bool ShowDownGUI = false;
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
private int soldierMustKilled = 3;
[NonSerialized]
public static int KilledSoldier;
public bool TimerCountingNow = true;
private float Timer = 35;
public float TimerScore;
public int BulletsScore;
public int ScoreSumation;
public bool ShowGUI;
public bool FailedTimerBox;
public bool FailedBulletsBox;

public virtual void Awake()
{
	Values_Awake();
}

public virtual void Update()
{
	StartTimerFN();
	LevelFaildBulletsFN();
	LevelFaildTimerFN();
	LevelCompleteFN();
}

public virtual void LevelFaildBulletsFN()
{
	// Bullet failure needs kills below the target minus one: out of ammo at 2 of 3 still waits on
	// the timer, while at 1 of 3 it fails.
	if (Shoot.BulletNum <= 0 && KilledSoldier < soldierMustKilled - 1)
	{
		TimerCountingNow = false;
		FailedBulletsBox = true;
		canvasSlider.SetActive(false);
		 // Once the time-out path has claimed the failure, this one queues nothing.
		 if (FailedTimerBox == false)
		Invoke("FailedBulletsOut", 2);

	}
}

public virtual void FailedBulletsOut()
{
	DisableShoot.LevelFailedVar = true;
	HideTexturesAndObjects();
	MissionFailedBulletsOut.SetActive(true);
	MissionFailed = true;
	ShowDownGUI = false;
	zoomIn.Zooming = false;
	animation.Stop ("Breathing");
	animation.Stop("BreathZoom");
}

public virtual void LevelFaildTimerFN()
{
	// With time up, Jedar is hidden and only TranslateTankT90's escape flag is set here, whether
	// or not the target was met.
	if (Timer <= 0)
	{
		Jedar.SetActive(false);
		TranslateTankT90.EscabeTime = true;

	}
	if (Timer <= 0 && KilledSoldier < soldierMustKilled)
	{
		TimerCountingNow = false;
		DisableShoot.LevelFailedVar = true;
		FailedTimerBox = true;
		canvasSlider.SetActive(false);
		 if (FailedBulletsBox == false)
		Invoke("FailedTimeOut", 2);

	}
}

public virtual void FailedTimeOut()
{
	HideTexturesAndObjects();
	MissionFailedTimerOut.SetActive(true);
	smalljedar.SetActive(false);
	JedarAroundMe.SetActive(true);
	ShowDownGUI = false;
	MissionFailed = true;
	zoomIn.Zooming = false;
	animation.Stop ("Breathing");
	animation.Stop("BreathZoom");
}

public virtual void StartTimerFN()
{
	  // Advances only after the briefing closes and before an outcome freezes the clock, adding
	  // the same frame time to UsedTimer.
	  if (ButtonsManager.ShowWtsMission == false && TimerCountingNow == true)
	{
		Timer = Timer - Time.deltaTime;
		UsedTimer = UsedTimer + Time.deltaTime;
		// Floors the countdown at zero so the HUD never shows a negative value and Timer <= 0
		// stays true.
		if (!(Timer > 0))
		{
			Timer = 0;
		}

	}
}

public virtual void LevelCompleteFN()
{
	if (KilledSoldier == soldierMustKilled)
	{
		TimerCountingNow = false;
		 if (FailedTimerBox == false && FailedBulletsBox == false)
		{
			TimerCountingNow = false;
			// Invoke looks CompleteMission up by name, so that method must keep this exact name.
			Invoke("CompleteMission", 2);

		}

	}
}

public virtual void CompleteMission()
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
	animation.Stop ("Breathing");
	animation.Stop("BreathZoom");
	#region save
	// PlayerPrefs returns 0 for a missing key, so a first positive score is stored.
	if (PlayerPrefs.GetInt ("BestScoreL10") < ScoreSumation)
		PlayerPrefs.SetInt ("BestScoreL10", ScoreSumation);
	GoLevel11.LevelIsDone = true;
	PlayerPrefs.SetInt("SavedLevel_L10_Done",10);
	#endregion
}

public virtual void Scoring()
{
	 // Timer is floored at zero, so the guard passes. For example, 20.44 s and 3 bullets give
	 // 204.4 + 30, which the cast makes 234.
	 if (!(Timer < 0))
	{
		TimerScore = Timer * 10;
		BulletsScore = Shoot.BulletNum * 10;
		ScoreSumation = (int)(TimerScore + BulletsScore);
	}
}

/// <summary>
/// Both the static kill count and the per-instance ShowDownGUI are reset, so a reload starts from
/// zero, and the briefing flag pauses the clock.
/// </summary>
public virtual void Values_Awake()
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
	soldierMustKilled = 3;
	TimerScore = 0;
	BulletsScore = 0;
	ScoreSumation = 0;
	DisableShoot.LevelFailedVar = false;
	DisableShoot.Levelfinished = false;
	TimerCountingNow = true;
}

public virtual void HideTexturesAndObjects()
{
	TexturesObject.SetActive(false);
	SniperObject.SetActive(false);
	HandObj.SetActive(false);
}

public virtual void OnGUI()
{
	// Maps a 960x640 design grid onto the real screen; at 480x320, every Rect is drawn at half
	// size.
	GUI.matrix = Matrix4x4.TRS (Vector3.zero,Quaternion.identity,new Vector3(Screen.width/960f,Screen.height/640f,1));
	if (ShowDownGUI == false && MissionFailed == false && ButtonsManager.HideGuiWhenPause == false)
	{
		GUI.skin = TimerGui;
		GUI.Label(new Rect(10, 50, 250, 150), Timer.ToString("f2"));

	}
	if (ShowDownGUI == false && MissionFailed == false && ButtonsManager.HideGuiWhenPause == false)
	{
		GUI.skin = KilledGui;
		GUI.Label(new Rect(10, 130, 250, 150), KilledSoldier.ToString() + " / " + soldierMustKilled.ToString());
		GUI.skin = BulletNumGUI;
		GUI.Label(new Rect(10, 80, 900, 900), Shoot.BulletNum.ToString());

	}
	if (ShowDownGUI == false && MissionFailed == false && ButtonsManager.HideGuiWhenPause == false)
	{
		GUI.skin = ScoreGui;

	}
	if (zoomIn.ShowNumbers && ShowDownGUI && ButtonsManager.ShowLevelComplete_GUI )
	{
		GUI.skin = GuiSkinDown;
		GUI.Label(new Rect(320, 450, 400, 400), "Current Score : " + ScoreSumation.ToString("f0"));
		GUI.Label(new Rect(320, 500, 450, 400), "Your Best Score : " + PlayerPrefs.GetInt("BestScoreL10").ToString());
	}
	if (zoomIn.ShowNumbers &&ShowGUI  && ButtonsManager.ShowLevelComplete_GUI )
	{
		GUI.skin = ShowCompleteGui;
		GUI.Label(new Rect(20, 450, 900, 900), "Used Time : " + UsedTimer.ToString("f0"));
		GUI.Label(new Rect(20, 500, 900, 900), "Used Bullets : " + Shoot.UsedBulletsNum.ToString());
	}
	 // Runs on every GUI pass, so the briefing background and the Shoot and zoomIn flags track
	 // ButtonsManager.ShowWtsMission continuously.
	 if (ButtonsManager.ShowWtsMission == true)
	{
		zoomIn.WtsMissionHidden = false;
		Shoot.WtsMissionHidden = false;
		GUI.skin = WtsMission;
		WtsMissionBgTexture.SetActive(true);
		GUI.Label(new Rect(20, 450, 900, 900), " You have only "+ TimerMission10.ToString() + " Seconds "+ "to kill "+ soldierMustKilled.ToString() + " Soldiers ");

	}
	else
	{
		WtsMissionBgTexture.SetActive(false);
		zoomIn.WtsMissionHidden = true;
		Shoot.WtsMissionHidden = true;
	}
}

}
