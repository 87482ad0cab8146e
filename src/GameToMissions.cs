/*
 * Pressing whitens the missions button and plays a click, and releasing loads the missions scene
 * 0.2 seconds later.
 */
using UnityEngine;

[System.Serializable]
public class GameToMissions : MonoBehaviour {
	public GUITexture Missions_texture;
	public AudioClip ButtonSound;
	public void OnMouseDown(){
		Missions_texture.color = Color.white;
		audio.PlayOneShot (ButtonSound);

	}
	public void OnMouseUp(){
		// Invoke counts scaled time, so timeScale must be 1 for the delayed load to fire after a
		// pause.
		Time.timeScale = 1;
		Invoke ("GoToMissions", 0.2f);
	}
	public void GoToMissions(){
		Missions_texture.color = Color.gray;
		Application.LoadLevel ("missions");
	}
}
