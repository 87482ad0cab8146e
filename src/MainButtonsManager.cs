/*
 * Drives the main menu buttons. Each *_Button handler hides the button group and plays the click
 * through this object's AudioSource. It then schedules the real action with Invoke so the sound
 * can start first. PlayGame picks the scene to load from saved progress flags, and GoToMissions
 * opens the mission list. ExitGame only shows a confirmation window; it does not quit.
 */
using UnityEngine;
using System;
[Serializable]
public class MainButtonsManager : MonoBehaviour
{
	public GameObject LoadingBar ;
	public  AudioClip ButtonSound;
	public GameObject AllMainButtons;
	public GameObject ExitWindow;
	public GameObject IntAds;
	
	/// <summary>
	/// The handlers below deactivate the button group, so it is switched back on whenever this menu
	/// starts.
	/// </summary>
	public virtual void Awake() 
	{
		AllMainButtons.SetActive(true);
	}
	
	public virtual void PlayGame_Button() 
	{
		// SendMessage calls ShowInterstitial on the components of the IntAds object.
		IntAds.SendMessage("ShowInterstitial");
		AllMainButtons.SetActive(false);
		audio.PlayOneShot(ButtonSound);
		LoadingBar.SetActive(true);
		// Invoke finds the method by name, so this string must match PlayGame exactly. The loading
		// bar stays up for the whole 18 seconds.
		Invoke("PlayGame",18);
	}
	
	public virtual void GoToMissions_Button() 
	{
		AllMainButtons.SetActive(false);
		audio.PlayOneShot(ButtonSound);
		LoadingBar.SetActive(true);
		Invoke("GoToMissions",0.7f);
	}
	
	public virtual void ExitGame_Button() 
	{
		AllMainButtons.SetActive(false);
		audio.PlayOneShot(ButtonSound);
		Invoke("ExitGame",0.6f);
	}
	
	public virtual void PlayGame() 
	{
		// Flags are checked from the highest down, so the first match is the furthest mission
		// completed, and key L<n>_Done must hold n. Example: L5_Done is 5 and every higher key is
		// unset, so GetInt returns 0 for them and Mission6 loads. With no flags set at all, it
		// falls through to Mission1.
		if( PlayerPrefs.GetInt("SavedLevel_L23_Done") == 23 ) 
		{
			Application.LoadLevel("Mission24");
		} 
		
		else if( PlayerPrefs.GetInt("SavedLevel_L22_Done") == 22 ) 
		{
			Application.LoadLevel("Mission23");
		} 
		
		else if( PlayerPrefs.GetInt("SavedLevel_L21_Done") == 21 ) 
		{
			Application.LoadLevel("Mission22");
		} 
		
		else if( PlayerPrefs.GetInt("SavedLevel_L20_Done") == 20 ) 
		{
			Application.LoadLevel("Mission21");
		} 
		
		else if( PlayerPrefs.GetInt("SavedLevel_L19_Done") == 19 ) 
		{
			Application.LoadLevel("Mission20");
		} 
		
		else if( PlayerPrefs.GetInt("SavedLevel_L18_Done") == 18 ) 
		{
			Application.LoadLevel("Mission19");
		} 
		
		else if( PlayerPrefs.GetInt("SavedLevel_L17_Done") == 17 ) 
		{
			Application.LoadLevel("Mission18");
		} 
		
		else if( PlayerPrefs.GetInt("SavedLevel_L16_Done") == 16 ) 
		{
			Application.LoadLevel("Mission17");
		} 
		
		else if( PlayerPrefs.GetInt("SavedLevel_L15_Done") == 15 ) 
		{
			Application.LoadLevel("Mission16");
		} 
		
		else if( PlayerPrefs.GetInt("SavedLevel_L14_Done") == 14 ) 
		{
			Application.LoadLevel("Mission15");
		} 
		
		else if( PlayerPrefs.GetInt("SavedLevel_L13_Done") == 13 ) 
		{
			Application.LoadLevel("Mission14");
		} 
		
		else if( PlayerPrefs.GetInt("SavedLevel_L12_Done") == 12 ) 
		{
			Application.LoadLevel("Mission13");
		} 
		
		else if( PlayerPrefs.GetInt("SavedLevel_L11_Done") == 11 ) 
		{
			Application.LoadLevel("Mission12");
		} 
		
		else if( PlayerPrefs.GetInt("SavedLevel_L10_Done") == 10 ) 
		{
			Application.LoadLevel("Mission11");
		} 
		
		else if( PlayerPrefs.GetInt("SavedLevel_L9_Done") == 9 ) 
		{
			Application.LoadLevel("Mission10");
		} 
		
		else if( PlayerPrefs.GetInt("SavedLevel_L8_Done") == 8 ) 
		{
			Application.LoadLevel("Mission9");
		} 
		
		else if( PlayerPrefs.GetInt("SavedLevel_L7_Done") == 7 ) 
		{
			Application.LoadLevel("Mission8");
		} 
		
		else if( PlayerPrefs.GetInt("SavedLevel_L6_Done") == 6 ) 
		{
			Application.LoadLevel("Mission7");
		} 
		
		else if( PlayerPrefs.GetInt("SavedLevel_L5_Done") == 5 ) 
		{
			Application.LoadLevel("Mission6");
		} 
		
		else if( PlayerPrefs.GetInt("SavedLevel_L4_Done") == 4 ) 
		{
			Application.LoadLevel("Mission5");
		} 
		
		else if( PlayerPrefs.GetInt("SavedLevel_L3_Done") == 3 ) 
		{
			Application.LoadLevel("Mission4");
		} 
		
		else if( PlayerPrefs.GetInt("SavedLevel_L2_Done") == 2 ) 
		{
			Application.LoadLevel("Mission3");
		} 
		
		else if( PlayerPrefs.GetInt("SavedLevel_L1_Done") == 1 )
		{
			Application.LoadLevel("Mission2");
		}  	
		
		else  
		{
			Application.LoadLevel("Mission1");
		} 
		
	}
	
	public virtual void GoToMissions() 
	{
		Application.LoadLevel("missions");
	}
	
	public virtual void ExitGame() 
	{
		// Only shows the confirmation window. The No component closes it again and brings back the
		// button group.
		ExitWindow.SetActive(true);	
	}
}
