/*
 * Runs one timed sniper mission. Each frame Update counts Timer down while the briefing is closed,
 * then checks for running out of bullets, running out of time and reaching the kill target, in
 * that order. Each outcome is handled two seconds later through Invoke: the sniper view is hidden
 * and a failure or completion object is shown. State is shared with other scripts through static
 * fields of Shoot, DisableShoot, zoomIn, ButtonsManager, TranslateTankT90 and GoLevel12. OnGUI
 * draws the HUD, the end-of-level numbers and the briefing text.
 */
using UnityEngine;


[System.Serializable]
public class Mission11 : MonoBehaviour
{

		public GUITexture XToCloseTex;
		private float UsedTimer;

		public GameObject canvasSlider;
	 	/// <summary>
	 	/// Used only in the briefing text; the countdown itself starts from Timer.
	 	/// </summary>
	 	private int TimerMission11 = 55;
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
		/// Kill target, set again in Values_Awake; completion needs KilledSoldier to equal it
		/// exactly.
		/// </summary>
		private int soldierMustKilled=10;

		/// <summary>
		/// Static, so it outlives this component; Values_Awake zeroes it when the mission starts.
		/// </summary>
		public static int KilledSoldier;


		public bool TimerCountingNow = true;
		/// <summary>
		/// Seconds left. Only StartTimerFN changes it, and it clamps the value at 0.
		/// </summary>
		private float Timer = 55;

		public float TimerScore;
		public int BulletsScore;

		public int ScoreSumation;

		public bool ShowGUI;

		/// <summary>
		/// Whichever failure flag is set first stops the other path from scheduling its delayed
		/// handler, and either flag blocks completion.
		/// </summary>
		public bool FailedTimerBox;
		public bool FailedBulletsBox;

		public void Awake ()
		{
				Values_Awake ();
		}


		// Update is called once per frame
		public void Update ()
		{
				// The bullets check runs before the timer check, so if both fail in the same
				// frame, only the bullets-out handler is scheduled.
				StartTimerFN ();
				LevelFaildBulletsFN ();
				LevelFaildTimerFN ();
				LevelCompleteFN ();
		}


		public void LevelFaildBulletsFN ()
		{
				// At least two kills must still be missing: with 10 required, 8 kills or fewer
				// with no bullets fails here, while 9 kills is left to the timer check.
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

				// Stops the breathing clips on this object's Animation component.
				animation.Stop ("Breathing");
				animation.Stop ("BreathZoom");
		}


		public void LevelFaildTimerFN ()
		{

				// Runs whenever the clock reaches 0, whatever the kill count.
				if (Timer <= 0) {
						Jedar.SetActive (false);

						TranslateTankT90.EscabeTime = true;
				}
			
				if (Timer <= 0 && KilledSoldier < soldierMustKilled) {
						TimerCountingNow = false;

						// Shooting is disabled at once here, while the bullets path sets this flag
						// only in its delayed handler.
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
				// The clock is frozen while the briefing is open and after any outcome has cleared
				// TimerCountingNow.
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
			// This is an equality test, so a count that goes past 10 without landing on it never
			// completes the mission.
			if (KilledSoldier == soldierMustKilled) {
					TimerCountingNow = false;

					if (FailedTimerBox == false && 
							FailedBulletsBox == false ) {
							TimerCountingNow = false;

							Invoke ("CompleteMission", 2f);

					}
			}
		}

		public void CompleteMission ()
		{
				// Scoring runs first so that ScoreSumation is current when it is compared with the
				// saved best below.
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


				// GetInt returns 0 for a missing key, so the first positive score is stored.
				if (PlayerPrefs.GetInt ("BestScoreL11") < ScoreSumation) {
						PlayerPrefs.SetInt ("BestScoreL11", ScoreSumation);
				}



				GoLevel12.LevelIsDone = true;
				PlayerPrefs.SetInt ("SavedLevel_L11_Done", 11);

		}

		public void Scoring ()
		{
				if (Timer >= 0) {
						// For example, 12.34 seconds left and 5 bullets give 123.4 plus 50, and
						// the int cast truncates 173.4 to 173.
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
				 // Opens the briefing, which holds StartTimerFN's countdown until ButtonsManager
				 // clears this flag.
				 ButtonsManager.ShowWtsMission = true;
				 

				 MissionFailedBulletsOut.SetActive (false);
				 MissionFailedTimerOut.SetActive (false);
				 ShowGUI = false;
				 LevelCompleteTex.SetActive (false);
				 
				 TexturesObject.SetActive (true);
				 SniperObject.SetActive (true);
				 HandObj.SetActive (true);
			 
				 KilledSoldier = 0;
				 soldierMustKilled = 10;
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
				// Scales a 960 by 640 layout to the screen, so each Rect below is in those units;
				// at 1920 by 1280, one unit is two pixels.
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

				if (zoomIn.ShowNumbers && ShowDownGUI == true && ButtonsManager.ShowLevelComplete_GUI == true) {
						GUI.skin = GuiSkinDown;
						GUI.Label (new Rect (320, 450, 400, 400), "Current Score : " + ScoreSumation.ToString ("f0")); 
						GUI.Label (new Rect (320, 500, 450, 400), "Your Best Score : " + PlayerPrefs.GetInt ("BestScoreL11").ToString ()); 
				}

				if (zoomIn.ShowNumbers && ShowGUI && ButtonsManager.ShowLevelComplete_GUI == true) {
						GUI.skin = ShowCompleteGui;
						GUI.Label (new Rect (20, 450, 900, 900), "Used Time : " + UsedTimer.ToString ("f0")); 
						GUI.Label (new Rect (20, 500, 900, 900), "Used Bullets : " + Shoot.UsedBulletsNum.ToString ()); 
				}



				// Mirrors the briefing state into zoomIn and Shoot every frame and toggles its
				// background object to match.
				if (ButtonsManager.ShowWtsMission == true) {

						zoomIn.WtsMissionHidden = false;
						Shoot.WtsMissionHidden = false;

						GUI.skin = WtsMission;
						WtsMissionBgTexture.SetActive (true);	

						GUI.Label (new Rect (20, 450, 900, 900), " You have only " + TimerMission11 + " Seconds " + "to kill " + soldierMustKilled + " Soldiers "); 

				} else {
						WtsMissionBgTexture.SetActive (false);
						zoomIn.WtsMissionHidden = true;
						Shoot.WtsMissionHidden = true;
				}
		}

}
