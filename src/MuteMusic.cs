/*
 * Each frame, checks touches that have just begun against two GUI textures. A touch on
 * MuteMusicTex stops this object's AudioSource, and one on CancelMute plays it again. CancelMute
 * may be left null and is then skipped.
 */
using UnityEngine;
using System;
[Serializable]
public class MuteMusic : MonoBehaviour
{
	public GUITexture MuteMusicTex = null;
	public GUITexture CancelMute = null;
	
	public virtual void Update() 
	{
		if(Input.touches.Length >= 1)
		{
			for(int i=0; i < Input.touchCount; i++)
			{
				  Touch touch  = Input.GetTouch(i);
				  
				  if(touch.phase == TouchPhase.Began)
				if(MuteMusicTex.HitTest(Input.GetTouch(i).position))
					audio.Stop();		
				
				
				  if(touch.phase == TouchPhase.Began)
				     if(CancelMute != null && CancelMute.HitTest(Input.GetTouch(i).position))
					audio.Play();		
				
			}
		}
	}
}
