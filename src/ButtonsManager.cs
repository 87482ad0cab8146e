using UnityEngine;
using System;
/// <summary>
/// Mission buttons, the in-game twin of MainButtonsManager: close the briefing, pause and resume.
/// The missions read the three flags.
/// </summary>
[Serializable]
public class ButtonsManager : MonoBehaviour
{
	public static bool ShowWtsMission = true;
	public static bool HideGuiWhenPause = false;
	public static bool ShowLevelComplete_GUI = true;
	
	public virtual void Awake() 
	{
		// The flags are static, so a pause left on before the last scene change is undone here.
		HideGuiWhenPause = false;
		ShowLevelComplete_GUI = true;
	}
	
	public virtual void CloseWtsMission_Button() 
	{
		// The mission's clock, Shoot and zoomIn all wait for the briefing to close.
		ShowWtsMission = false;
	}
	
	public virtual void Pause_Button() 
	{
		Time.timeScale = 0;
		HideGuiWhenPause = true;
		ShowLevelComplete_GUI = false;
	}
	
	public virtual void Resume_Button() 
	{
		Time.timeScale = 1;
		HideGuiWhenPause = false;
		ShowLevelComplete_GUI = true;
	}
}
