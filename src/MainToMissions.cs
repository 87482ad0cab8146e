/*
 * Loads the "missions" scene when a mouse press on this object's collider is released.
 */
using UnityEngine;
using System;
[Serializable]
public class MainToMissions : MonoBehaviour
{
	public virtual void OnMouseUp() 
	{
		Application.LoadLevel("missions");
	}
}
