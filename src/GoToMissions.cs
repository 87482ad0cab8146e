using System;
using UnityEngine;

[Serializable]
public class GoToMissions : MonoBehaviour
{

public virtual void Main()
{
}

}
