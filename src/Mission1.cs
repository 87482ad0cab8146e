/*
 * Runs one timed mission from start to result. Awake restores shared static flags and shows the
 * briefing. Each Update advances the clock and checks, in order, for running out of bullets,
 * running out of time and reaching the kill target. Each outcome takes effect two seconds later
 * and hides the scope view; a win also scores and saves progress.
 */
using System;
using UnityEngine;
using System.Collections;

[Serializable]
public class Mission1 : MonoBehaviour
{
	public GUITexture XToCloseTex;
	public bool ShowAds = true;
	public GameObject canvasSlider;
	private float UsedTimer;
	/// <summary>
	/// Used only in the briefing sentence, while Timer drives the real countdown, so both must
	/// change together.
	/// </summary>
	private int TimerMission1 = 45;
	public GameObject LevelCompleteTex;
	public GameObject Jedar;
	public GameObject MissionFailedTimerOut;
	public GameObject MissionFailedBulletsOut;
	public GameObject WtsMissionBgTexture;
	[NonSerialized]
	public static bool ShowDownGUI = false;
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
	private float Timer = 45;
	private int soldierMustKilled = 3;
	[NonSerialized]
	public static int KilledSoldier;
	public bool TimerCountingNow = true;
	public float TimerScore;
	public int BulletsScore;
	public int ScoreSumation;
	public GameObject LoadingBar;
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
	StartCoroutine(LevelCompleteFN());
}

public virtual void LevelFaildBulletsFN()
{
	// Fails only when at least two kills short. With a target of 3, running dry at 2 kills leaves
	// the result to the timer, while at 1 kill it fails.
	if (Shoot.BulletNum <= 0 && KilledSoldier < soldierMustKilled - 1)
	{
		TimerCountingNow = false;
		FailedBulletsBox = true;
		canvasSlider.SetActive(false);
		 // Once the time-out failure is flagged, this path queues nothing, so only one failure
		 // screen is scheduled.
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
	// Whenever time is up, Jedar is hidden and the static escape flags on the tank and soldier
	// scripts are set, whatever the kill count.
	if (Timer <= 0)
	{
		Jedar.SetActive(false);
		TranslateTankT90.EscabeTime = true;
		TranslateSoldier.EscabeTime = true;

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
	MissionFailed = true;
	ShowDownGUI = false;
	zoomIn.Zooming = false;
	animation.Stop ("Breathing");
	animation.Stop("BreathZoom");
}

public virtual void StartTimerFN()
{
	 // The clock stands still while the briefing is up or after an outcome stops counting;
	 // UsedTimer grows by the same frame time for the summary.
	 if (ButtonsManager.ShowWtsMission == false && TimerCountingNow == true)
	{
		Timer = Timer - Time.deltaTime;
		UsedTimer = UsedTimer + Time.deltaTime;
		// Clamping keeps Timer at exactly 0, which the <= 0 checks rely on.
		if (!(Timer > 0))
		{
			Timer = 0;
		}

	}
}

public virtual IEnumerator LevelCompleteFN()
{
	if (KilledSoldier == soldierMustKilled)
	{
		TimerCountingNow = false;
		 if (FailedTimerBox == false && FailedBulletsBox == false)
		{
			yield return new WaitForSeconds(2);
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
			// Keeps the higher of the stored and new scores; a missing key reads as 0.
			if (PlayerPrefs.GetInt("BestScoreL1") < ScoreSumation)
			PlayerPrefs.SetInt("BestScoreL1", ScoreSumation);
			GoLevel2.LevelIsDone = true;
			PlayerPrefs.SetInt("SavedLevel_L1_Done", 1);
			#endregion
		}

	}
}

public virtual void Scoring()
{
	 // Example: 12.37 seconds and 4 bullets left give 123.7 + 40 = 163.7, and the int cast makes
	 // it 163.
	 if (!(Timer < 0))
	{
		TimerScore = Timer * 10;
		BulletsScore = Shoot.BulletNum * 10;
		ScoreSumation = (int)(TimerScore + BulletsScore);
	}
}

/// <summary>
/// Restores statics and scene objects to their start state. A timeScale of 1 lets Time.deltaTime
/// drive the countdown, and ShowWtsMission = true holds the clock until the briefing closes.
/// </summary>
public virtual void Values_Awake()
{
	canvasSlider.SetActive(true);
	ShowAds = true;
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
	// Scales a 960x640 layout to the screen, so the Rect values below are in that space; on a
	// 1920x1280 screen, x 10 lands at 20.
	GUI.matrix = Matrix4x4.TRS (Vector3.zero,Quaternion.identity,new Vector3(Screen.width/960f,Screen.height/640f,1));
	if (ShowDownGUI == false && MissionFailed == false && ButtonsManager.HideGuiWhenPause == false)
	{
		GUI.skin = TimerGui;
		GUI.Label(new Rect(10, 50, 250, 150), Timer.ToString("f2"));

	}
	if (ShowDownGUI == false && MissionFailed == false && ButtonsManager.HideGuiWhenPause == false)
	{
		GUI.skin = KilledGui;
		GUI.Label(new Rect(10, 130, 250, 150), KilledSoldier.ToString() + "/" + soldierMustKilled.ToString());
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
		GUI.Label(new Rect(320, 500, 450, 400), "Your Best Score : " + PlayerPrefs.GetInt("BestScoreL1").ToString());
	}
	if (zoomIn.ShowNumbers &&ShowGUI  && ButtonsManager.ShowLevelComplete_GUI )
	{
		GUI.skin = ShowCompleteGui;
		GUI.Label(new Rect(20, 450, 900, 900), "Used Time : " + UsedTimer.ToString("f0"));
		GUI.Label(new Rect(20, 500, 900, 900), "Used Bullets : " + Shoot.UsedBulletsNum.ToString());
	}
	 // While the briefing shows, zoomIn and Shoot are told it is visible; once ButtonsManager
	 // clears the flag, the background hides and the countdown starts.
	 if (ButtonsManager.ShowWtsMission == true)
	{
		zoomIn.WtsMissionHidden = false;
		Shoot.WtsMissionHidden = false;
		GUI.skin = WtsMission;
		WtsMissionBgTexture.SetActive(true);
		GUI.Label(new Rect(20, 450, 900, 900), " You have only "+ TimerMission1.ToString() + " Seconds "+ "to kill "+ soldierMustKilled.ToString() + " Soldiers ");
	}
	else
	{
		WtsMissionBgTexture.SetActive(false);
		zoomIn.WtsMissionHidden = true;
		Shoot.WtsMissionHidden = true;
	}
}

}
