/*
 * Mission2 button: when SavedLevel_L1_Done holds 1 it hides LockedTex2 and accepts clicks, which
 * show the loading bar and, 18 seconds later, an interstitial and Mission2.
 */
using UnityEngine;

[System.Serializable]
public class GoLevel2 : MonoBehaviour {
	public AudioClip ButtonSound;
	public GameObject LoadingBar;
	public static bool LevelIsDone=false;
	public GameObject LockedTex2;
	public GameObject IntAds;
	public void Awake () {
	
	}
	public void Update () {
		if (PlayerPrefs.GetInt ("SavedLevel_L1_Done") == 1)
			LockedTex2.SetActive(false);
		// Setting the static LevelIsDone true makes every frame save 1 there, so the unlock
		// persists.
		if (LevelIsDone==true) {
			PlayerPrefs.SetInt("SavedLevel_L1_Done",1);
			PlayerPrefs.GetInt("SavedLevel_L1_Done");
		}
	}
	public void OnMouseDown(){
		if (PlayerPrefs.GetInt ("SavedLevel_L1_Done") == 1) {
		audio.PlayOneShot (ButtonSound);
			LoadingBar.SetActive (true);
			Invoke ("GoToMission",18);
		}
	}
	public void GoToMission(){
		IntAds.SendMessage ("ShowInterstitial");
		Application.LoadLevel ("Mission2");
	}
}
