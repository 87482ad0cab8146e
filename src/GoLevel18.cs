/*
 * Mission18 button: when SavedLevel_L17_Done holds 17 it hides LockedTex12 and accepts clicks,
 * which show the loading bar and, 18 seconds later, an interstitial and Mission18.
 */
using UnityEngine;

[System.Serializable]
public class GoLevel18 : MonoBehaviour {
	public AudioClip ButtonSound;
	public GameObject LoadingBar;
	public static bool LevelIsDone=false;
	public GameObject LockedTex12;
	public GameObject IntAds;
	public void Awake () {
	
	}
	public void Update () {
		if (PlayerPrefs.GetInt ("SavedLevel_L17_Done") == 17)
			LockedTex12.SetActive(false);
		// Setting the static LevelIsDone true makes every frame save 17 there, so the unlock
		// persists.
		if (LevelIsDone==true) {
			PlayerPrefs.SetInt("SavedLevel_L17_Done",17);
			PlayerPrefs.GetInt("SavedLevel_L17_Done");
		}
	}
	public void OnMouseDown(){
		if (PlayerPrefs.GetInt ("SavedLevel_L17_Done") == 17) {
			audio.PlayOneShot (ButtonSound);
			LoadingBar.SetActive (true);
			Invoke ("GoToMission",18);
		}
	}
	public void GoToMission(){
		IntAds.SendMessage ("ShowInterstitial");
		Application.LoadLevel ("Mission18");
	}
}
