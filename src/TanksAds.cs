/*
 * Opens a fixed store page URL when this object's collider is clicked.
 */
using System;
using UnityEngine;

[Serializable]
public class TanksAds : MonoBehaviour
{
    public virtual void OnMouseDown()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.TANKS.TANKSFIGHT");
    }
}
