/*
 * Mission6 button: when SavedLevel_L5_Done holds 5 it hides LockedTex6 and accepts clicks, which
 * show the loading bar and, 18 seconds later, an interstitial and Mission6.
 */
using UnityEngine;

[System.Serializable]
public class GoLevel6 : MonoBehaviour {
	public AudioClip ButtonSound;
	public GameObject LoadingBar;
	public static bool LevelIsDone=false;
	public GameObject LockedTex6;
	public GameObject IntAds;
	public void Awake () {
	
	}
	public void Update () {
		if (PlayerPrefs.GetInt ("SavedLevel_L5_Done") == 5)
			LockedTex6.SetActive(false);
		// Setting the static LevelIsDone true makes every frame save 5 there, so the unlock
		// persists.
		if (LevelIsDone==true) {
			PlayerPrefs.SetInt("SavedLevel_L5_Done",5);
			PlayerPrefs.GetInt("SavedLevel_L5_Done");
		}
	}
	public void OnMouseDown(){
		if (PlayerPrefs.GetInt ("SavedLevel_L5_Done") == 5) {
			audio.PlayOneShot (ButtonSound);
			LoadingBar.SetActive (true);
			Invoke ("GoToMission",18);
		}
	}
	public void GoToMission(){
		IntAds.SendMessage ("ShowInterstitial");
		Application.LoadLevel ("Mission6");
	}
}
