/*
 * Quits the application on a mouse press over this object's collider; the call has no effect in
 * the editor.
 */
using UnityEngine;
using System;
[Serializable]
public class Quit : MonoBehaviour
{
	public virtual void OnMouseDown() 
	{
		Application.Quit();
	}
}
