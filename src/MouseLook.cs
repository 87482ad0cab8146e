/*
 * Empty component with no fields or behaviour; attaching it does nothing.
 */
using UnityEngine;
using System;
[Serializable]
public class MouseLook : MonoBehaviour
{	
}
