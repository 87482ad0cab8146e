/*
 * A press shows the loading bar, disables the Mission1 component on Me, tints the button white and
 * plays a click. On release, the scene that follows the current one in build order loads six
 * seconds later.
 */
using UnityEngine;
using System;
[Serializable]
public class NextMission : MonoBehaviour
{
	public GUITexture Next_Texture;
	public   AudioClip ButtonSound;
	public  GameObject Loadingbar;
	
	
	public  Transform Me;
	
	
	
	public virtual void OnMouseDown() 
	{
		Loadingbar.SetActive(true);
		Me.GetComponent<Mission1>().enabled = false;
		Next_Texture.color = Color.white ;
		audio.PlayOneShot(ButtonSound);
	}
	
	public virtual void OnMouseUp() 
	{
		Invoke("GoToNext",6);
	}
	
	public virtual void GoToNext() 
	{
		Next_Texture.color = Color.gray;
		// Depends on build order: the next mission's scene must sit at the current index + 1.
		Application.LoadLevel(Application.loadedLevel + 1);
		
	}
}
