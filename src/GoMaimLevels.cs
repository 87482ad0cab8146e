/*
 * Clicking this object's collider loads the scene at build index 0.
 */
using System;
using UnityEngine;

[Serializable]
public class GoMaimLevels : MonoBehaviour
{

public virtual void OnMouseDown()
{
	Application.LoadLevel(0);
}

}
