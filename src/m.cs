/*
 * On mouse release, tints the how-to-play text blue and schedules HowtoPlayTextBTN by name 0.3
 * seconds later.
 */
using System;
using UnityEngine;

[Serializable]
public class m : MonoBehaviour
{
	public GUIText HowtoPlayText;

public virtual void OnMouseUp()
{
HowtoPlayText.guiText.color = Color.blue;
Invoke("HowtoPlayTextBTN", 0.3f);
}

public virtual void HowtoPlayTextBTN()
{
}

}
