/*
 * Time.timeScale carries over between scenes, so it is reset here to normal speed when this scene
 * loads.
 */
using UnityEngine;
using System;
[Serializable]
public class MainTimeScale : MonoBehaviour
{
	public virtual void Awake() 
	{
		Time.timeScale = 1;
	}
}
