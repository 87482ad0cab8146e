/*
 * Closes the exit confirmation window after a 0.25 second delay for the click sound. It then shows
 * again the main button group that MainButtonsManager hid.
 */
using UnityEngine;
using System;
[Serializable]
public class No : MonoBehaviour
{
	public AudioClip click ;
	public GameObject AllMainButtons;
	public GameObject ExitWindow;
	
	public virtual void OnMouseDown() 
	{
		audio.PlayOneShot(click);
		Invoke("NoExit",0.25f);
	}
	
	public virtual void NoExit() 
	{
		ExitWindow.SetActive(false);
		AllMainButtons.SetActive(true);	
		
	}
}
