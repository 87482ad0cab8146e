/*
 * Runs a timed sniper mission: 35 seconds to kill 3 soldiers, saving a best score on success and
 * showing a time-out or bullet-out screen on failure. Update ticks the timer, then runs both
 * failure checks and the completion check; each check, once its condition holds, schedules a
 * delayed method by name through Invoke. FailedTimerBox and FailedBulletsBox let the first failure
 * block the other's screen, and either blocks completion. Values_Awake prepares the scene and
 * shared static flags, and OnGUI draws HUD, briefing and results.
 */
using System;
using UnityEngine;

[Serializable]
public class Mission6 : MonoBehaviour
{
	public GUITexture XToCloseTex;

	private float UsedTimer;

	public GameObject canvasSlider;

	/// <summary>
	/// Appears only in the briefing text; Timer holds the real start value, so keep both equal.
	/// </summary>
	private int TimerMission6 = 35;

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

	private int soldierMustKilled = 3;

	/// <summary>
	/// Static and shared by the class; Values_Awake zeroes it.
	/// </summary>
	[NonSerialized]
	public static int KilledSoldier;

	public bool TimerCountingNow = true;

	private float Timer = 35f;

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

	/// <summary>
	/// The timer is ticked first so the checks see this frame's value.
	/// </summary>
	public virtual void Update()
	{
		StartTimerFN();
		LevelFaildBulletsFN();
		LevelFaildTimerFN();
		LevelCompleteFN();
	}

	public virtual void LevelFaildBulletsFN()
	{
		// Bullets at 0 and fewer kills than target minus one: with target 3, 1 kill fails, 2 kills
		// do not.
		if (!(Shoot.BulletNum > 0) && !(KilledSoldier >= soldierMustKilled - 1))
		{
			TimerCountingNow = false;
			FailedBulletsBox = true;
			canvasSlider.SetActive(false);
			if (!FailedTimerBox)
			{
				// Invoked by method name, so renaming FailedBulletsOut breaks it silently; skipped
				// if time-out failure was claimed first.
				Invoke("FailedBulletsOut", 2f);
			}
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
		animation.Stop("Breathing");
		animation.Stop("BreathZoom");
	}

	public virtual void LevelFaildTimerFN()
	{
		// Jedar is hidden and TranslateTankT90.EscabeTime set as soon as time runs out, even when
		// all kills are made.
		if (Timer <= 0f)
		{
			Jedar.SetActive(false);
			TranslateTankT90.EscabeTime = true;
		}
		// 3 kills at 0 seconds avoids this failure; LevelFailedVar is set at once here, while the
		// bullet path sets it only in FailedBulletsOut.
		if (!(Timer > 0f) && KilledSoldier < soldierMustKilled)
		{
			TimerCountingNow = false;
			DisableShoot.LevelFailedVar = true;
			FailedTimerBox = true;
			canvasSlider.SetActive(false);
			if (!FailedBulletsBox)
			{
				Invoke("FailedTimeOut", 2f);
			}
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
		animation.Stop("Breathing");
		animation.Stop("BreathZoom");
	}

	/// <summary>
	/// Runs only while the briefing is closed and counting is on; Timer is clamped at 0 and
	/// UsedTimer feeds the results screen.
	/// </summary>
	public virtual void StartTimerFN()
	{
		if (!ButtonsManager.ShowWtsMission && TimerCountingNow)
		{
			Timer -= Time.deltaTime;
			UsedTimer += Time.deltaTime;
			if (Timer <= 0f)
			{
				Timer = 0f;
			}
		}
	}

	/// <summary>
	/// Needs an exact kill match and no failure flag; CompleteMission is invoked by name 2 seconds
	/// later.
	/// </summary>
	public virtual void LevelCompleteFN()
	{
		if (KilledSoldier == soldierMustKilled)
		{
			TimerCountingNow = false;
			if (!FailedTimerBox && !FailedBulletsBox)
			{
				TimerCountingNow = false;
				Invoke("CompleteMission", 2f);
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
		animation.Stop("Breathing");
		animation.Stop("BreathZoom");
		// The stored best under BestScoreL6 is replaced only by a higher total.
		if (PlayerPrefs.GetInt("BestScoreL6") < ScoreSumation)
		{
			PlayerPrefs.SetInt("BestScoreL6", ScoreSumation);
		}
		GoLevel7.LevelIsDone = true;
		PlayerPrefs.SetInt("SavedLevel_L6_Done", 6);
	}

	/// <summary>
	/// Ten points per remaining second plus ten per bullet left: 20 seconds and 3 bullets give 200
	/// + 30 = 230.
	/// </summary>
	public virtual void Scoring()
	{
		if (!(Timer < 0f))
		{
			TimerScore = Timer * 10f;
			BulletsScore = Shoot.BulletNum * 10;
			ScoreSumation = (int)(TimerScore + BulletsScore);
		}
	}

	/// <summary>
	/// Restores time scale, hides end screens, shows weapon objects and clears scores;
	/// ButtonsManager.ShowWtsMission keeps the timer paused until the briefing closes.
	/// </summary>
	public virtual void Values_Awake()
	{
		canvasSlider.SetActive(true);
		MissionFailed = false;
		Time.timeScale = 1f;
		ShowDownGUI = false;
		UsedTimer = 0f;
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
		TimerScore = 0f;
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
		// Maps a 960x640 layout to the screen; a 480x320 screen draws every Rect at half size.
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(Screen.width / 960f, Screen.height / 640f, 1f));
		if (!ShowDownGUI && !MissionFailed && !ButtonsManager.HideGuiWhenPause)
		{
			GUI.skin = TimerGui;
			GUI.Label(new Rect(10f, 50f, 250f, 150f), Timer.ToString("f2"));
		}
		if (!ShowDownGUI && !MissionFailed && !ButtonsManager.HideGuiWhenPause)
		{
			GUI.skin = KilledGui;
			GUI.Label(new Rect(10f, 130f, 250f, 150f), KilledSoldier.ToString() + " / " + soldierMustKilled.ToString());
			GUI.skin = BulletNumGUI;
			GUI.Label(new Rect(10f, 80f, 900f, 900f), Shoot.BulletNum.ToString());
		}
		if (!ShowDownGUI && !MissionFailed && !ButtonsManager.HideGuiWhenPause)
		{
			GUI.skin = ScoreGui;
		}
		if (zoomIn.ShowNumbers && ShowDownGUI && ButtonsManager.ShowLevelComplete_GUI)
		{
			GUI.skin = GuiSkinDown;
			GUI.Label(new Rect(320f, 450f, 400f, 400f), "Current Score : " + ScoreSumation.ToString("f0"));
			GUI.Label(new Rect(320f, 500f, 450f, 400f), "Your Best Score : " + PlayerPrefs.GetInt("BestScoreL6").ToString());
		}
		if (zoomIn.ShowNumbers && ShowGUI && ButtonsManager.ShowLevelComplete_GUI)
		{
			GUI.skin = ShowCompleteGui;
			GUI.Label(new Rect(20f, 450f, 900f, 900f), "Used Time : " + UsedTimer.ToString("f0"));
			GUI.Label(new Rect(20f, 500f, 900f, 900f), "Used Bullets : " + Shoot.UsedBulletsNum.ToString());
		}
		// Every GUI pass syncs the briefing background and WtsMissionHidden flags with the
		// briefing flag.
		if (ButtonsManager.ShowWtsMission)
		{
			zoomIn.WtsMissionHidden = false;
			Shoot.WtsMissionHidden = false;
			GUI.skin = WtsMission;
			WtsMissionBgTexture.SetActive(true);
			GUI.Label(new Rect(20f, 450f, 900f, 900f), " You have only " + TimerMission6.ToString() + " Seconds " + "to kill " + soldierMustKilled.ToString() + " Soldier ");
		}
		else
		{
			WtsMissionBgTexture.SetActive(false);
			zoomIn.WtsMissionHidden = true;
			Shoot.WtsMissionHidden = true;
		}
	}
}
