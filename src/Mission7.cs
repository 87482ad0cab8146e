/*
 * Runs a timed sniper mission in which a set number of soldiers must be killed before a countdown
 * ends. Awake resets shared static flags and scene objects and raises the briefing. Every frame,
 * Update ticks the countdown, then checks running out of bullets, timing out and completion, in
 * that order. Each outcome waits two seconds through Invoke before it hides the sniper view and
 * shows its result. OnGUI draws the HUD, the result panels and the briefing from the same flags.
 */
using UnityEngine;



public class Mission7 : MonoBehaviour{


public GUITexture XToCloseTex;

private float UsedTimer;  

public GameObject canvasSlider;



 /// <summary>
 /// Used only in the briefing text; the countdown starts from Timer, which is set separately.
 /// </summary>
 int   TimerMission7 = 50;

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



int soldierMustKilled=4;

 /// <summary>
 /// Static so kills can be counted from outside; Awake zeroes it because static values persist
 /// across scene loads.
 /// </summary>
 public static int KilledSoldier;



public bool TimerCountingNow;



private float Timer= 50;

public float TimerScore;

public int BulletsScore;

public int ScoreSumation;

public bool ShowGUI;

public bool FailedTimerBox;



public bool FailedBulletsBox;

public GUISkin BulletNumGUI;

public GUISkin TimerGui;

public GUISkin ScoreGui;

public GUISkin ShowCompleteGui;

 public GUISkin 	WtsMission;

public GUISkin 	GuiSkinDown;

public GUISkin KilledGui;







 // Use this for initialization



 void Awake (){

Values_Awake();

}







	


void Update (){



	// If both failures happen in one frame, the bullets check runs first and sets its flag, so the
	// timeout screen is never scheduled.
	StartTimerFN();
	LevelFaildBulletsFN();
	LevelFaildTimerFN();
	LevelCompleteFN();



}

	


void LevelFaildBulletsFN () {





// Fails only when kills are at least two short: with 4 required, no bullets and 2 kills fails,
// while no bullets and 3 kills leaves the timer to decide.
if(Shoot.BulletNum <= 0 &&  KilledSoldier < soldierMustKilled -1){  

TimerCountingNow =false;


FailedBulletsBox = true;

canvasSlider.SetActive(false);



if(FailedTimerBox == false){

Invoke("FailedBulletsOut", 2);

}



}





}

	


void FailedBulletsOut () {



DisableShoot.LevelFailedVar = true;


HideTexturesAndObjects();



MissionFailedBulletsOut.SetActive(true);



MissionFailed = true;



ShowDownGUI=false;



zoomIn.Zooming = false;

animation.Stop("Breathing");

animation.Stop("BreathZoom");



}

	


void LevelFaildTimerFN () {







// Runs whenever the countdown sits at zero, even after the kill target is met.
if(Timer <= 0){    

Jedar.SetActive(false);

TranslateTankT90.EscabeTime = true;

}





if(Timer <= 0 &&  KilledSoldier < soldierMustKilled){

TimerCountingNow =false;



// Shooting stops at once here, whereas the bullets path waits for the delayed call.
DisableShoot.LevelFailedVar = true;





FailedTimerBox = true;

canvasSlider.SetActive(false);



if(FailedBulletsBox == false){

Invoke("FailedTimeOut", 2);

}

}





}

	


void FailedTimeOut () {



HideTexturesAndObjects();



MissionFailedTimerOut.SetActive(true);



smalljedar.SetActive(false);



JedarAroundMe.SetActive(true);





ShowDownGUI=false;



MissionFailed = true;



zoomIn.Zooming = false;

animation.Stop("Breathing");

animation.Stop("BreathZoom");





}	

	

	



void StartTimerFN () {

		// Frozen while the briefing shows or after an outcome; UsedTimer keeps the elapsed time
		// for the results panel.
		if(!ButtonsManager.ShowWtsMission && TimerCountingNow){

	Timer -= Time.deltaTime;

	

	UsedTimer += Time.deltaTime;

	



	if(Timer <= 0){

	// Clamped so the HUD never shows negative time and the failure checks see exactly zero.
	Timer = 0;

	}

		}



}

	


void LevelCompleteFN () {

// Only an exact match completes; a failure flag that is already set blocks the success screen.
if(KilledSoldier == soldierMustKilled){



TimerCountingNow =false;



if( FailedTimerBox == false && FailedBulletsBox == false){

TimerCountingNow =false;

Invoke("CompleteMission", 2);

}

}







}

	


void CompleteMission () {



Scoring();



canvasSlider.SetActive(false);



LevelCompleteTex.SetActive(true);

HideTexturesAndObjects();



DisableShoot.Levelfinished = true;



ShowGUI =true;

ShowDownGUI =true;

Shoot.LevelIsEnd =true;



zoomIn.Zooming = false;



animation.Stop("Breathing");

animation.Stop("BreathZoom");









// PlayerPrefs.GetInt returns 0 for a missing key, so a first positive score is always stored.
if(PlayerPrefs.GetInt("BestScoreL7") < ScoreSumation ){

	

PlayerPrefs.SetInt("BestScoreL7", ScoreSumation );

}



GoLevel8.LevelIsDone = true;

PlayerPrefs.SetInt("SavedLevel_L7_Done", 7);



}

	


void Scoring () {



if(Timer < 0 ){



}

else {

TimerScore = Timer *10;



BulletsScore = Shoot.BulletNum *10;



ScoreSumation = (int)(TimerScore + BulletsScore);

}



}

	


 void Values_Awake (){



canvasSlider.SetActive(true);

MissionFailed = false;



// Restores normal speed so the deltaTime countdown runs in real seconds.
Time.timeScale = 1;

ShowDownGUI =false;



UsedTimer=0;





WtsMissionBgTexture.SetActive(true);// setting up where to see the mission again 

ButtonsManager.ShowWtsMission =true;// appear WtsMission GUI



MissionFailedBulletsOut.SetActive(false);

MissionFailedTimerOut.SetActive(false);



ShowGUI = false;

LevelCompleteTex.SetActive(false);



TexturesObject.SetActive(true);

SniperObject.SetActive(true);

HandObj.SetActive(true);



KilledSoldier = 0;



soldierMustKilled = 4;





TimerScore = 0;



BulletsScore = 0;

ScoreSumation = 0;



DisableShoot.LevelFailedVar = false;

DisableShoot.Levelfinished = false;



TimerCountingNow = true;

}

	


void HideTexturesAndObjects (){



TexturesObject.SetActive(false);

SniperObject.SetActive(false);

HandObj.SetActive(false);



}

	


void OnGUI () {



// Controls are laid out for 960x640 and scaled to the screen: at 1920x1280 the timer label at (10,
// 50) lands at (20, 100).
GUI.matrix = Matrix4x4.TRS(new Vector3(0, 0, 0), Quaternion.identity, new Vector3(Screen.width /960f ,Screen.height/640f, 1)); 



if (!ShowDownGUI && !MissionFailed&& !ButtonsManager.HideGuiWhenPause){	

GUI.skin = TimerGui;



GUI.Label ( new Rect(10, 50, 250, 150), Timer.ToString("f2"));

}



if (!ShowDownGUI && !MissionFailed&& !ButtonsManager.HideGuiWhenPause){	



GUI.skin = KilledGui;



GUI.Label ( new Rect(10, 130, 250, 150), KilledSoldier + " / " + soldierMustKilled);



GUI.skin = BulletNumGUI;





GUI.Label ( new Rect(10, 80, 900, 900), Shoot.BulletNum.ToString());

}



if (!ShowDownGUI && !MissionFailed&& !ButtonsManager.HideGuiWhenPause){

GUI.skin = ScoreGui;

}





// Only CompleteMission sets ShowDownGUI and ShowGUI to true.
if(zoomIn.ShowNumbers && ShowDownGUI  &&  ButtonsManager.ShowLevelComplete_GUI){	

GUI.skin=GuiSkinDown;

GUI.Label ( new Rect(320, 450, 400, 400), "Current Score : " + ScoreSumation.ToString("f0") );



GUI.Label ( new Rect(320, 500, 450, 400), "Your Best Score : " + PlayerPrefs.GetInt("BestScoreL7").ToString()  );

}

if(zoomIn.ShowNumbers && ShowGUI  &&  ButtonsManager.ShowLevelComplete_GUI){	

GUI.skin= ShowCompleteGui;

GUI.Label ( new Rect(20, 450,900,900), "Used Time : " + UsedTimer.ToString("f0") );

GUI.Label ( new Rect(20, 500,900,900), "Used Bullets : " + Shoot.UsedBulletsNum.ToString());

}



// Checked every frame so zoom and shooting learn whether the briefing is up.
if(ButtonsManager.ShowWtsMission == true){

	zoomIn.WtsMissionHidden =false;

	Shoot.WtsMissionHidden = false;

	

GUI.skin= WtsMission;



WtsMissionBgTexture.SetActive(true);



GUI.Label ( new Rect(20,450,900,900), " You have only " + TimerMission7.ToString() + " Seconds " + "to kill " + soldierMustKilled.ToString() + " Soldiers " );







}else {

	

WtsMissionBgTexture.SetActive(false);

	

	zoomIn.WtsMissionHidden =true;

	Shoot.WtsMissionHidden = true;



}







}

}
