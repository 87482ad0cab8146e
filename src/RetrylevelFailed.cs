/*
 * A press tints the retry button white and plays a click. On release, the button turns grey, the
 * loading bar shows and IntAds is asked for an interstitial. The current scene then reloads by
 * index six seconds later.
 */
using UnityEngine;
using System;
[Serializable]
public class RetrylevelFailed : MonoBehaviour
{
	public GameObject loadingBar ;
	public GUITexture Retry_texture;
	public AudioClip ButtonSound;
	public GameObject IntAds;
 

	public virtual void OnMouseDown() 
	{     

		Retry_texture.color = Color.white ;
		audio.PlayOneShot(ButtonSound);
    

	}
	
	public virtual void OnMouseUp() 
	{
		Retry_texture.color = Color.gray;
		loadingBar.SetActive(true);
		IntAds.SendMessage("ShowInterstitial");
		Invoke("Retry",6);
		
	}
	
	
	public virtual void Retry() 
	{
		// Loading the same index restarts the scene, so its components run Awake again.
		Application.LoadLevel(Application.loadedLevel);
		
	}
}
