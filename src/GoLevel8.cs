/*
 * Unlocks and launches Mission8. The lock overlay hides once the saved key equals 7, and Update
 * also writes that key whenever the static LevelIsDone is set. A click only works when unlocked:
 * it shows the loading bar, then after 18 seconds asks IntAds for an interstitial and loads the
 * scene.
 */
using System;
using UnityEngine;

[Serializable]
public class GoLevel8 : MonoBehaviour
{
	public AudioClip ButtonSound;
	public GameObject LoadingBar;
	[NonSerialized]
	public static bool LevelIsDone = false;
	public GameObject LockedTex8;
	public GameObject IntAds;

public virtual void Awake()
{
}

public virtual void Update()
{
		if (PlayerPrefs.GetInt("SavedLevel_L7_Done") == 7)
			LockedTex8.SetActive (false);
		if (LevelIsDone == true) {
			PlayerPrefs.SetInt ("SavedLevel_L7_Done", 7);
			PlayerPrefs.GetInt ("SavedLevel_L7_Done");
		}
}

public virtual void OnMouseDown()
{
		if (PlayerPrefs.GetInt ("SavedLevel_L7_Done") == 7) {
			audio.PlayOneShot (ButtonSound);
			LoadingBar.SetActive(true);
			Invoke("GoToMission", 18);
		}
}

public virtual void GoToMission()
{
	IntAds.SendMessage ("ShowInterstitial");
	Application.LoadLevel("Mission8");
}

}
