using UnityEngine;
using System;
[Serializable]
public class PauseBTN : MonoBehaviour
{
	/// <summary>
	/// Empty component that adds no behaviour.
	/// </summary>
	public virtual void Main() {}
}
