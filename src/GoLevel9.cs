/*
 * Unlocks and launches Mission9. The lock overlay disappears once the saved key holds 8, and
 * Update writes that value whenever the static LevelIsDone flag is true. Clicks are ignored until
 * then; afterwards a click shows the loading bar and waits 18 seconds before requesting the
 * interstitial and loading the scene.
 */
using System;
using UnityEngine;

[Serializable]
public class GoLevel9 : MonoBehaviour
{
	public AudioClip ButtonSound;
	public GameObject LoadingBar;
	[NonSerialized]
	public static bool LevelIsDone = false;
	public GameObject LockedTex9;
	public GameObject IntAds;

public virtual void Awake()
{
}

public virtual void Update()
{
		if (PlayerPrefs.GetInt("SavedLevel_L8_Done") == 8)
			LockedTex9.SetActive (false);
		if (LevelIsDone == true) {
			PlayerPrefs.SetInt ("SavedLevel_L8_Done", 8);
			PlayerPrefs.GetInt ("SavedLevel_L8_Done");
		}
}

public virtual void OnMouseDown()
{
		if (PlayerPrefs.GetInt ("SavedLevel_L8_Done") == 8) {
			audio.PlayOneShot (ButtonSound);
			LoadingBar.SetActive(true);
			Invoke("GoToMission", 18);
		}
}

public virtual void GoToMission()
{
IntAds.SendMessage ("ShowInterstitial");
Application.LoadLevel("Mission9");
}

}
