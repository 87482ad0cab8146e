using UnityEngine;
using System;
[Serializable]
public class PlayGameBTN : MonoBehaviour
{
	/// <summary>
	/// Empty component that adds no behaviour.
	/// </summary>
	public virtual void Main() {}
}
