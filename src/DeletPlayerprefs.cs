/*
 * Clicking this object's collider erases every saved PlayerPrefs key, relocking levels.
 */
using UnityEngine;

[System.Serializable]
public class DeletPlayerprefs : MonoBehaviour {
	public void OnMouseDown(){
		PlayerPrefs.DeleteAll ();
	}
}
