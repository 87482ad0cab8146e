/*
 * On press, plays the click sound, then loads the "Main" scene 0.1 seconds later so the sound
 * starts first.
 */
using UnityEngine;
using System;
[Serializable]
public class MissionsToMain : MonoBehaviour
{
	public AudioClip ButtonSound ;
	public virtual void OnMouseDown() 
	{
		audio.PlayOneShot(ButtonSound);
		Invoke("GoToMainMenu",0.1f);
	}
	
	public virtual void GoToMainMenu() 
	{
		Application.LoadLevel("Main");
	}
}
