/*
 * A click shows the loading bar, then loads the scene at build index 4.
 */
using System;
using UnityEngine;

[Serializable]
public class GoMainLevels : MonoBehaviour
{
	public GameObject LoadingBar;

public virtual void OnMouseDown()
{
	LoadingBar.SetActive (true);
Application.LoadLevel(4);
}

}
