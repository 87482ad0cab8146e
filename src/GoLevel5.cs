/*
 * Mission5 button: when SavedLevel_L4_Done holds 4 it hides LockedTex5 and accepts clicks, which
 * show the loading bar and, 18 seconds later, an interstitial and Mission5.
 */
using UnityEngine;

[System.Serializable]
public class GoLevel5 : MonoBehaviour {
	public AudioClip ButtonSound;
	public GameObject LoadingBar;
	public static bool LevelIsDone=false;
	public GameObject LockedTex5;
	public GameObject IntAds;
	public void Awake () {
	
	}
	public void Update () {
		if (PlayerPrefs.GetInt ("SavedLevel_L4_Done") == 4)
			LockedTex5.SetActive(false);
		// Setting the static LevelIsDone true makes every frame save 4 there, so the unlock
		// persists.
		if (LevelIsDone==true) {
			PlayerPrefs.SetInt("SavedLevel_L4_Done",4);
			PlayerPrefs.GetInt("SavedLevel_L4_Done");
		}
	}
	public void OnMouseDown(){
		if (PlayerPrefs.GetInt ("SavedLevel_L4_Done") == 4) {
			audio.PlayOneShot (ButtonSound);
			LoadingBar.SetActive (true);
			Invoke ("GoToMission",18);
		}
	}
	public void GoToMission(){
		IntAds.SendMessage ("ShowInterstitial");
		Application.LoadLevel ("Mission5");
	}
}
