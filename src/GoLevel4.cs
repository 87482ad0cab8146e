/*
 * Mission4 button: when SavedLevel_L3_Done holds 3 it hides LockedTex4 and accepts clicks, which
 * show the loading bar and, 18 seconds later, an interstitial and Mission4.
 */
using UnityEngine;

[System.Serializable]
public class GoLevel4 : MonoBehaviour {
	public AudioClip ButtonSound;
	public GameObject LoadingBar;
	public static bool LevelIsDone=false;
	public GameObject LockedTex4;
	public GameObject IntAds;
			public void Awake () {
	
	}
	public void Update () {
		if (PlayerPrefs.GetInt ("SavedLevel_L3_Done") == 3)
			LockedTex4.SetActive(false);
		// Setting the static LevelIsDone true makes every frame save 3 there, so the unlock
		// persists.
		if (LevelIsDone==true) {
			PlayerPrefs.SetInt("SavedLevel_L3_Done",3);
			PlayerPrefs.GetInt("SavedLevel_L3_Done");
		}
	}
	public void OnMouseDown(){
		if (PlayerPrefs.GetInt ("SavedLevel_L3_Done") == 3) {
			audio.PlayOneShot (ButtonSound);
			LoadingBar.SetActive (true);
			Invoke ("GoToMission",18);
		}
	}
	public void GoToMission(){
		IntAds.SendMessage ("ShowInterstitial");
		Application.LoadLevel ("Mission4");
	}
}
