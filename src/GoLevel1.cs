/*
 * Mission1 button with no lock check: a click plays a sound and shows the loading bar, and 18
 * seconds later an interstitial shows and Mission1 loads.
 */
using UnityEngine;

[System.Serializable]
public class GoLevel1 : MonoBehaviour {
	public AudioClip ButtonSound;
	public GameObject LoadingBar;
	public GameObject IntAds;
	public void OnMouseDown(){
		audio.PlayOneShot (ButtonSound);
		LoadingBar.SetActive (true);
		Invoke ("GoToMission",18);
	}
	public void GoToMission(){
		IntAds.SendMessage ("ShowInterstitial");
		Application.LoadLevel ("Mission1");
	}
}
