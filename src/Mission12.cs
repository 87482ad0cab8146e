/*
 * Runs a timed sniper mission with a four-kill target and a 15-second clock. Update advances Timer
 * and then, in a fixed order, tests for empty ammunition, timeout and completion. Each result is
 * acted on two seconds later through Invoke, so the two Failed flags decide which single outcome
 * gets scheduled. Values_Awake resets this component and the shared static flags in DisableShoot
 * and ButtonsManager. OnGUI renders the HUD, the end screen with saved best score and the
 * briefing.
 */
using UnityEngine;


[System.Serializable]
public class Mission12 : MonoBehaviour
{

		public GUITexture XToCloseTex;
		private float UsedTimer;

		public GameObject canvasSlider;
	 	/// <summary>
	 	/// Appears only in the briefing label; the actual countdown is Timer.
	 	/// </summary>
	 	private int TimerMission12 = 15;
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


		public GUISkin BulletNumGUI ;		
		public GUISkin TimerGui ;
		public GUISkin ScoreGui;
    	public GUISkin ShowCompleteGui;
		public GUISkin WtsMission;
		public GUISkin GuiSkinDown;
		public GUISkin KilledGui;
		/// <summary>
		/// Values_Awake assigns this again; LevelCompleteFN tests for exact equality with it.
		/// </summary>
		private int soldierMustKilled=4;

		/// <summary>
		/// Static and reset by Values_Awake, so a count from an earlier run cannot carry over.
		/// </summary>
		public static int KilledSoldier;


		public bool TimerCountingNow = true;
		/// <summary>
		/// Decreased only by StartTimerFN, which never lets it go below 0.
		/// </summary>
		private float Timer = 15;

		public float TimerScore;
		public int BulletsScore;

		public int ScoreSumation;

		public bool ShowGUI;

		public bool FailedTimerBox;
		/// <summary>
		/// Each failure flag suppresses the other path's delayed Invoke and also blocks the
		/// completion Invoke.
		/// </summary>
		public bool FailedBulletsBox;

		public void Awake ()
		{
				Values_Awake ();
		}


		// Update is called once per frame
		public void Update ()
		{
				StartTimerFN ();
				// The order decides ties: a frame that fails both ways sets FailedBulletsBox
				// first, so only FailedBulletsOut is scheduled.
				LevelFaildBulletsFN ();
				LevelFaildTimerFN ();
				LevelCompleteFN ();
		}


		public void LevelFaildBulletsFN ()
		{
				// With 4 required, this fails only at 2 kills or fewer with no bullets left; at 3
				// kills the timer check decides instead.
				if (Shoot.BulletNum <= 0 && KilledSoldier < soldierMustKilled - 1) {
						TimerCountingNow = false;

						FailedBulletsBox = true;
						canvasSlider.SetActive (false);
						if (FailedTimerBox == false) {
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

				// Halts the breathing clips on this object's legacy Animation component.
				animation.Stop ("Breathing");
				animation.Stop ("BreathZoom");
		}


		public void LevelFaildTimerFN ()
		{

				// Hides Jedar and raises the tank's escape flag as soon as time runs out,
				// regardless of kills.
				if (Timer <= 0) {
						Jedar.SetActive (false);

						TranslateTankT90.EscabeTime = true;
				}
			
				if (Timer <= 0 && KilledSoldier < soldierMustKilled) {
						TimerCountingNow = false;

						DisableShoot.LevelFailedVar = true;
						FailedTimerBox = true;
						canvasSlider.SetActive (false);

						if (FailedBulletsBox == false) {
								Invoke ("FailedTimeOut", 2f);
						}
				}
		}

		public void FailedTimeOut ()
		{
				HideTexturesAndObjects ();
				MissionFailedTimerOut.SetActive (true);
				// Swaps smalljedar for JedarAroundMe on the timeout screen.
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
				// Frame time is counted only with the briefing closed and the clock running;
				// UsedTimer grows by the same amount for the end screen.
				if (ButtonsManager.ShowWtsMission == false && TimerCountingNow == true) {
						Timer -= Time.deltaTime;
						UsedTimer += Time.deltaTime;
						if (Timer <= 0) {
								Timer = 0;
						}
				}

		}

		public void LevelCompleteFN ()
		{
			if (KilledSoldier == soldierMustKilled) {
					TimerCountingNow = false;

					// A failure flagged in this or an earlier frame prevents completion even when
					// the target is met.
					if (FailedTimerBox == false && 
							FailedBulletsBox == false ) {
							TimerCountingNow = false;

							Invoke ("CompleteMission", 2f);
							
					}
			}
		}

		public void CompleteMission ()
		{
				// Computes ScoreSumation before the best-score check below reads it.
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


				// Keeps the higher score; a missing key reads as 0.
				if (PlayerPrefs.GetInt ("BestScoreL12") < ScoreSumation) {
						PlayerPrefs.SetInt ("BestScoreL12", ScoreSumation);
				}

				GoLevel13.LevelIsDone = true;
				PlayerPrefs.SetInt ("SavedLevel_L12_Done", 12);

		}

		public void Scoring ()
		{
				if (Timer >= 0) {
						// For example, 6.5 seconds left and 3 bullets give 65 plus 30, so
						// ScoreSumation is 95.
						TimerScore = Timer * 10;

						BulletsScore = Shoot.BulletNum * 10;

						ScoreSumation = (int)(TimerScore + BulletsScore);
				}
		}

		public void Values_Awake ()
		{
				canvasSlider.SetActive (true);
				MissionFailed = false;


				// Restores normal speed in case time was left scaled or paused before this scene.
				Time.timeScale = 1;
				ShowDownGUI = false;
				 UsedTimer = 0;
				 WtsMissionBgTexture.SetActive (true);	
				 ButtonsManager.ShowWtsMission = true;
				 

				 MissionFailedBulletsOut.SetActive (false);
				 MissionFailedTimerOut.SetActive (false);
				 ShowGUI = false;
				 LevelCompleteTex.SetActive (false);
				 
				 TexturesObject.SetActive (true);
				 SniperObject.SetActive (true);
				 HandObj.SetActive (true);
			 
				 // Must be zeroed because the static value persists across scene loads.
				 KilledSoldier = 0;
				 soldierMustKilled = 4;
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
				// Every Rect below is in a 960 by 640 reference layout that this matrix stretches
				// to the real screen size.
				GUI.matrix = Matrix4x4.TRS (Vector3.zero, Quaternion.identity, new Vector3 (Screen.width / 960.0f, Screen.height / 640.0f, 1));


				// The HUD is drawn only during play: not after completion or failure, and not
				// while paused.
				if (ShowDownGUI == false && 
						MissionFailed == false && 
						ButtonsManager.HideGuiWhenPause == false) {
						GUI.skin = TimerGui;
						GUI.Label (new Rect (10, 50, 250, 150), Timer.ToString ("f2"));
				}


				if (ShowDownGUI == false && MissionFailed == false && ButtonsManager.HideGuiWhenPause == false) {
						GUI.skin = KilledGui;
						GUI.Label (new Rect (10, 130, 250, 150), KilledSoldier + " / " + soldierMustKilled); 

						GUI.skin = BulletNumGUI;
						GUI.Label (new Rect (10, 80, 900, 900), Shoot.BulletNum.ToString ()); 
				}

				if (ShowDownGUI == false && MissionFailed == false && ButtonsManager.HideGuiWhenPause == false) {
						GUI.skin = ScoreGui;

				}

				if (zoomIn.ShowNumbers && ShowDownGUI == true && ButtonsManager.ShowLevelComplete_GUI == true) {
						GUI.skin = GuiSkinDown;
						GUI.Label (new Rect (320, 450, 400, 400), "Current Score : " + ScoreSumation.ToString ("f0")); 
						GUI.Label (new Rect (320, 500, 450, 400), "Your Best Score : " + PlayerPrefs.GetInt ("BestScoreL12").ToString ()); 
				}

				if (zoomIn.ShowNumbers && ShowGUI && ButtonsManager.ShowLevelComplete_GUI == true) {
						GUI.skin = ShowCompleteGui;
						GUI.Label (new Rect (20, 450, 900, 900), "Used Time : " + UsedTimer.ToString ("f0")); 
						GUI.Label (new Rect (20, 500, 900, 900), "Used Bullets : " + Shoot.UsedBulletsNum.ToString ()); 
				}



				// While the briefing is up, zoomIn and Shoot are told it is showing; otherwise its
				// background is hidden.
				if (ButtonsManager.ShowWtsMission == true) {

						zoomIn.WtsMissionHidden = false;
						Shoot.WtsMissionHidden = false;

						GUI.skin = WtsMission;
						WtsMissionBgTexture.SetActive (true);	

						GUI.Label (new Rect (20, 450, 900, 900), " You have only " + TimerMission12 + " Seconds " + "to kill " + soldierMustKilled + " Soldiers "); 

				} else {
						WtsMissionBgTexture.SetActive (false);
						zoomIn.WtsMissionHidden = true;
						Shoot.WtsMissionHidden = true;
				}
		}

}
