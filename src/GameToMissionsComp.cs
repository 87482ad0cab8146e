/*
 * Missions button that, on release, clears zoomIn.ShowNumbers, resumes normal time, shows the
 * loading bar and asks IntAds for an interstitial, then loads missions after 4 seconds.
 */
using UnityEngine;

[System.Serializable]
public class GameToMissionsComp : MonoBehaviour {
	public GUITexture Missions_texture;
	public AudioClip ButtonSound;
	public GameObject IntAds;
	public GameObject LoadingBar;
	public void OnMouseDown(){
		Missions_texture.color = Color.white;
		audio.PlayOneShot (ButtonSound);
	}
	public void OnMouseUp(){
		zoomIn.ShowNumbers = false;
		// Invoke runs on scaled time, so at a timeScale of 0 the load would never run.
		Time.timeScale = 1;
		LoadingBar.SetActive(true);
		IntAds.SendMessage("ShowInterstitial");
		Invoke("GoToMissions",4);
	}
	public void GoToMissions(){
		Missions_texture.color = Color.gray;
		Application.LoadLevel ("missions");
	}
}
