/*
 * Runs a timed sniper mission: 35 seconds to kill 3 soldiers, ending in a completion screen with a
 * saved best score or in one of two failure screens. Each frame Update ticks the timer, then
 * checks bullet-out failure, time-out failure and completion. The FailedTimerBox and
 * FailedBulletsBox flags let whichever failure fires first block the other's screen and block
 * completion. Values_Awake resets scene objects and shared static flags before play, and OnGUI
 * draws the HUD, briefing and results from the same fields.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class Mission5 : MonoBehaviour
{
	public GUITexture XToCloseTex;

	private float UsedTimer;

	public GameObject canvasSlider;

	/// <summary>
	/// Used only in the briefing text; the countdown itself starts from Timer, so the two must be
	/// kept equal by hand.
	/// </summary>
	private int TimerMission5 = 35;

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
	/// Static, so the count is shared by the class and outlives the component until Values_Awake
	/// zeroes it.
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
	/// The timer is ticked before the checks read it, so a frame that reaches 0 is judged in that
	/// same frame; both failure checks are started as coroutines every frame.
	/// </summary>
	public virtual void Update()
	{
		StartTimerFN();
		StartCoroutine(LevelFaildBulletsFN());
		StartCoroutine(LevelFaildTimerFN());
		LevelCompleteFN();
	}

	public virtual IEnumerator LevelFaildBulletsFN()
	{
		if (Shoot.BulletNum != 0)
		{
			yield return null;
			yield break;
		}
		// Fails only when kills are below target minus one: with the target at 3, 1 kill fails the
		// mission, 2 kills do not.
		if (KilledSoldier < soldierMustKilled - 1)
		{
			TimerCountingNow = false;
			FailedBulletsBox = true;
			canvasSlider.SetActive(false);
			// If the time-out path already set FailedTimerBox, its screen wins and this one is
			// skipped.
			if (!FailedTimerBox)
			{
				yield return new WaitForSeconds(2f);
				DisableShoot.LevelFailedVar = true;
				HideTexturesAndObjects();
				MissionFailedBulletsOut.SetActive(true);
				ShowDownGUI = false;
				MissionFailed = true;
				zoomIn.Zooming = false;
				animation.Stop("Breathing");
				animation.Stop("BreathZoom");
				yield return null;
			}
			else
			{
				yield return null;
			}
		}
		else
		{
			yield return null;
		}
	}

	public virtual IEnumerator LevelFaildTimerFN()
	{
		// Once time runs out, Jedar is hidden and TranslateTankT90.EscabeTime is set whether or
		// not the mission is failed.
		if (Timer <= 0f)
		{
			Jedar.SetActive(false);
			TranslateTankT90.EscabeTime = true;
		}
		if (!(Timer > 0f))
		{
			if (KilledSoldier < soldierMustKilled)
			{
				TimerCountingNow = false;
				DisableShoot.LevelFailedVar = true;
				FailedTimerBox = true;
				// DisableShoot.LevelFailedVar is set at once here, before the 2-second wait,
				// whereas the bullet path sets it only after waiting.
				if (!FailedBulletsBox)
				{
					yield return new WaitForSeconds(2f);
					HideTexturesAndObjects();
					MissionFailedTimerOut.SetActive(true);
					smalljedar.SetActive(false);
					JedarAroundMe.SetActive(true);
					ShowDownGUI = false;
					MissionFailed = true;
					zoomIn.Zooming = false;
					canvasSlider.SetActive(false);
					animation.Stop("Breathing");
					animation.Stop("BreathZoom");
					yield return null;
				}
				else
				{
					yield return null;
				}
			}
			else
			{
				yield return null;
			}
		}
		else
		{
			yield return null;
		}
	}

	/// <summary>
	/// Runs only while the briefing is closed and counting is on; UsedTimer grows by the same
	/// deltaTime for the results screen. From 0.01 with a 0.02 frame, Timer reaches -0.01 and is
	/// clamped to 0.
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
	/// Needs an exact match with the target. CompleteMission is invoked by name 2 seconds later, so
	/// renaming it breaks this without a compile error.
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
		// The stored best score under BestScoreL5 only ever rises.
		if (PlayerPrefs.GetInt("BestScoreL5") < ScoreSumation)
		{
			PlayerPrefs.SetInt("BestScoreL5", ScoreSumation);
		}
		GoLevel6.LevelIsDone = true;
		PlayerPrefs.SetInt("SavedLevel_L5_Done", 5);
	}

	/// <summary>
	/// Ten points per remaining second plus ten per bullet left, truncated: 12.56 seconds and 4
	/// bullets give 125.6 + 40 = 165.6, stored as 165.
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
	/// Puts the scene into its briefing state; setting ButtonsManager.ShowWtsMission holds the
	/// timer until the briefing is dismissed.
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
		// Scales GUI coordinates from a 960x640 layout; on a 1920x1280 screen every Rect is drawn
		// at twice its size and offset.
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
			GUI.Label(new Rect(320f, 500f, 450f, 400f), "Your Best Score : " + PlayerPrefs.GetInt("BestScoreL5").ToString());
		}
		if (zoomIn.ShowNumbers && ShowGUI && ButtonsManager.ShowLevelComplete_GUI)
		{
			GUI.skin = ShowCompleteGui;
			GUI.Label(new Rect(20f, 450f, 900f, 900f), "Used Time : " + UsedTimer.ToString("f0"));
			GUI.Label(new Rect(20f, 500f, 900f, 900f), "Used Bullets : " + Shoot.UsedBulletsNum.ToString());
		}
		// Every GUI pass syncs the briefing background and the WtsMissionHidden flags on zoomIn
		// and Shoot with the briefing flag.
		if (ButtonsManager.ShowWtsMission)
		{
			zoomIn.WtsMissionHidden = false;
			Shoot.WtsMissionHidden = false;
			GUI.skin = WtsMission;
			WtsMissionBgTexture.SetActive(true);
			GUI.Label(new Rect(20f, 450f, 900f, 900f), " You have only " + TimerMission5.ToString() + " Seconds " + "to kill " + soldierMustKilled.ToString() + " Soldiers ");
		}
		else
		{
			WtsMissionBgTexture.SetActive(false);
			zoomIn.WtsMissionHidden = true;
			Shoot.WtsMissionHidden = true;
		}
	}
}
