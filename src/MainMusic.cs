/*
 * Keeps the object this component is on alive across scene loads, so it is not destroyed with its
 * scene.
 */
using UnityEngine;
using System;
[Serializable]
public class MainMusic : MonoBehaviour
{
	public virtual void Awake() 
	{
		DontDestroyOnLoad(transform.gameObject);
	}
}
