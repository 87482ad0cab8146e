/*
 * Mission10 button: when SavedLevel_L9_Done holds 9 it hides LockedTex10 and accepts clicks, which
 * show the loading bar and, 18 seconds later, an interstitial and Mission10.
 */
using UnityEngine;

[System.Serializable]
public class GoLevel10 : MonoBehaviour {
	public AudioClip ButtonSound;
	public GameObject LoadingBar;
	public static bool LevelIsDone=false;
	public GameObject LockedTex10;
	public GameObject IntAds;
	public void Awake () {
	
	}
	public void Update () {
		if (PlayerPrefs.GetInt ("SavedLevel_L9_Done") == 9)
			LockedTex10.SetActive(false);
		// Setting the static LevelIsDone true makes every frame save 9 there, so the unlock
		// persists.
		if (LevelIsDone==true) {
			PlayerPrefs.SetInt("SavedLevel_L9_Done",9);
			PlayerPrefs.GetInt("SavedLevel_L9_Done");
		}
	}
	public void OnMouseDown(){
		if (PlayerPrefs.GetInt ("SavedLevel_L9_Done") == 9) {
			audio.PlayOneShot (ButtonSound);
			LoadingBar.SetActive (true);
			Invoke ("GoToMission",18);
		}
	}
	public void GoToMission(){
		IntAds.SendMessage ("ShowInterstitial");
		Application.LoadLevel ("Mission10");
	}
}
