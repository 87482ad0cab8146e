/*
 * Mission11 button: when SavedLevel_L10_Done holds 10 it hides LockedTex11 and accepts clicks,
 * which show the loading bar and, 14 seconds later, an interstitial and Mission11.
 */
using UnityEngine;

[System.Serializable]
public class GoLevel11 : MonoBehaviour {
	public AudioClip ButtonSound;
	public GameObject LoadingBar;
	public static bool LevelIsDone=false;
	public GameObject LockedTex11;
	public GameObject IntAds;
	public void Awake () {
	
	}
	public void Update () {
		if (PlayerPrefs.GetInt ("SavedLevel_L10_Done") == 10)
			LockedTex11.SetActive(false);
		// Setting the static LevelIsDone true makes every frame save 10 there, so the unlock
		// persists.
		if (LevelIsDone==true) {
			PlayerPrefs.SetInt("SavedLevel_L10_Done",10);
			PlayerPrefs.GetInt("SavedLevel_L10_Done");
		}
	}
	public void OnMouseDown(){
		if (PlayerPrefs.GetInt ("SavedLevel_L10_Done") == 10) {
			audio.PlayOneShot (ButtonSound);
			LoadingBar.SetActive (true);
			Invoke ("GoToMission",14);
		}
	}
	public void GoToMission(){
		IntAds.SendMessage ("ShowInterstitial");
		Application.LoadLevel ("Mission11");
	}
}
