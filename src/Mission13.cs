/*
 * Controls a timed sniper mission with a seven-kill target and a 45-second clock. Per frame,
 * Update decrements Timer and then evaluates the bullets-out failure, the timeout failure and
 * completion, in that order. Outcomes take effect two seconds later through Invoke; they hide the
 * scope objects, stop the breathing animations and show the matching result object. Static flags
 * on DisableShoot, Shoot, zoomIn, ButtonsManager and GoLevel14 carry state to and from other
 * scripts. OnGUI draws the HUD, the end screen and the briefing.
 */
using UnityEngine;


[System.Serializable]
public class Mission13 : MonoBehaviour
{

		public GUITexture XToCloseTex;
		private float UsedTimer;

		public GameObject canvasSlider;
	 	/// <summary>
	 	/// Used only for the briefing text; Timer holds the live countdown.
	 	/// </summary>
	 	private int TimerMission13 = 45;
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
		/// Target count, reassigned in Values_Awake; completion requires KilledSoldier to equal it.
		/// </summary>
		private int soldierMustKilled=7;

		/// <summary>
		/// Static, so Values_Awake must zero it for each run.
		/// </summary>
		public static int KilledSoldier;


		public bool TimerCountingNow = true;
		/// <summary>
		/// Only StartTimerFN decrements it, and it clamps it at 0.
		/// </summary>
		private float Timer = 45;

		public float TimerScore;
		public int BulletsScore;

		public int ScoreSumation;

		public bool ShowGUI;

		public bool FailedTimerBox;
		/// <summary>
		/// These flags make the outcomes exclusive: the first failure set prevents the other
		/// failure and completion from being scheduled.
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
				// The bullets check precedes the timer check, so a frame that fails both ways
				// schedules only FailedBulletsOut.
				LevelFaildBulletsFN ();
				LevelFaildTimerFN ();
				LevelCompleteFN ();
		}


		public void LevelFaildBulletsFN ()
		{
				// With 7 required, this fails at 5 kills or fewer with no bullets; at 6 kills the
				// timer check decides.
				if (Shoot.BulletNum <= 0 && KilledSoldier < soldierMustKilled - 1) {
						Debug.Log ("3aw");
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

				// Stops the legacy Animation clips that sway the scoped view.
				animation.Stop ("Breathing");
				animation.Stop ("BreathZoom");
		}


		public void LevelFaildTimerFN ()
		{

				// When time hits 0, Jedar is hidden and the tank escape flag is raised, whatever
				// the kill count.
				if (Timer <= 0) {
						Jedar.SetActive (false);

						TranslateTankT90.EscabeTime = true;
				}
			
				if (Timer <= 0 && KilledSoldier < soldierMustKilled) {
						TimerCountingNow = false;

						// The timer path disables shooting immediately; the bullets path waits for
						// its Invoke.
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
				// Replaces smalljedar with JedarAroundMe on the timeout screen.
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
				// The countdown pauses during the briefing and stops for good once an outcome
				// clears TimerCountingNow.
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

					// Reaching the target does not complete the mission if either failure was
					// flagged first.
					if (FailedTimerBox == false && 
							FailedBulletsBox == false ) {
							TimerCountingNow = false;

							Invoke ("CompleteMission", 2f);
							
					}
			}
		}

		public void CompleteMission ()
		{
				// Scoring has to precede the best-score comparison that reads ScoreSumation.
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


				// A key that does not exist reads as 0, so any positive first score becomes the
				// best.
				if (PlayerPrefs.GetInt ("BestScoreL13") < ScoreSumation) {
						PlayerPrefs.SetInt ("BestScoreL13", ScoreSumation);
				}



				GoLevel14.LevelIsDone = true;
				// Records the level number under this key as its completion marker.
				PlayerPrefs.SetInt ("SavedLevel_L13_Done", 13);

		}

		public void Scoring ()
		{
				if (Timer >= 0) {
						// For example, 20.25 seconds and 4 bullets give 202.5 plus 40, and the int
						// cast truncates 242.5 to 242.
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
				 // Opens the briefing, which holds the countdown until ButtonsManager clears the
				 // flag.
				 ButtonsManager.ShowWtsMission = true;
				 

				 MissionFailedBulletsOut.SetActive (false);
				 MissionFailedTimerOut.SetActive (false);
				 ShowGUI = false;
				 LevelCompleteTex.SetActive (false);
				 
				 TexturesObject.SetActive (true);
				 SniperObject.SetActive (true);
				 HandObj.SetActive (true);
			 
				 // The static counter is zeroed here so kills from an earlier run do not count.
				 KilledSoldier = 0;
				 soldierMustKilled = 7;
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
				// Maps a 960 by 640 design layout onto the screen; at 480 by 320, each unit is
				// half a pixel.
				GUI.matrix = Matrix4x4.TRS (Vector3.zero, Quaternion.identity, new Vector3 (Screen.width / 960.0f, Screen.height / 640.0f, 1));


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

				// The score and best-score labels also depend on zoomIn.ShowNumbers and
				// ButtonsManager's complete flag.
				if (zoomIn.ShowNumbers && ShowDownGUI == true && ButtonsManager.ShowLevelComplete_GUI == true) {
						GUI.skin = GuiSkinDown;
						GUI.Label (new Rect (320, 450, 400, 400), "Current Score : " + ScoreSumation.ToString ("f0")); 
						GUI.Label (new Rect (320, 500, 450, 400), "Your Best Score : " + PlayerPrefs.GetInt ("BestScoreL13").ToString ()); 
				}

				if (zoomIn.ShowNumbers && ShowGUI && ButtonsManager.ShowLevelComplete_GUI == true) {
						GUI.skin = ShowCompleteGui;
						GUI.Label (new Rect (20, 450, 900, 900), "Used Time : " + UsedTimer.ToString ("f0")); 
						GUI.Label (new Rect (20, 500, 900, 900), "Used Bullets : " + Shoot.UsedBulletsNum.ToString ()); 
				}



				// Copies the briefing state to zoomIn and Shoot each frame and shows or hides its
				// background to match.
				if (ButtonsManager.ShowWtsMission == true) {

						zoomIn.WtsMissionHidden = false;
						Shoot.WtsMissionHidden = false;

						GUI.skin = WtsMission;
						WtsMissionBgTexture.SetActive (true);	

						GUI.Label (new Rect (20, 450, 900, 900), " You have only " + TimerMission13 + " Seconds " + "to kill " + soldierMustKilled + " Soldiers "); 

				} else {
						WtsMissionBgTexture.SetActive (false);
						zoomIn.WtsMissionHidden = true;
						Shoot.WtsMissionHidden = true;
				}
		}

}
