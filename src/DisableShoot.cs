using UnityEngine;
using System;
/// <summary>
/// Shared end-of-mission flags: each mission clears both in Values_Awake and sets one when it ends,
/// and Shoot fires only while both are false.
/// </summary>
[Serializable]
public class DisableShoot : MonoBehaviour
{
	public static bool Levelfinished = false;
	public static bool LevelFailedVar = false;
}
