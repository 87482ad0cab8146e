/*
 * Rotates this transform by dragging the first touch. Horizontal drag turns it about Y and
 * vertical drag about X, scaled by each axis's sensitivity and by frame time. NewSensitivity sets
 * both axes to one value.
 */
using UnityEngine;
using System;
[Serializable]
public class MyTouchlook : MonoBehaviour
{
	public float sensitivityX;
	public float sensitivityY;
		
		public bool invertX = true;  
		public bool invertY = true;
		public GUISkin TouchGui;
	
	public virtual void Awake() 
	{
		
	}
	
		
		public virtual void Update() 
		{
			if (Input.touches.Length > 0 && Input.touches[0].phase == TouchPhase.Moved)
			
			{ 
			
			   Vector2 touchDeltaPosition = Input.touches[0].deltaPosition; 
			   float rotLeftRight = (touchDeltaPosition.x * sensitivityX * Time.deltaTime); 
				   // Example: deltaPosition.x 10, sensitivityX 2 and deltaTime 0.02 give 0.4
				   // degrees. The sign flips to -0.4 when invertX is false.
				   rotLeftRight = !invertX ? rotLeftRight * -1 : rotLeftRight;   
			   float rotUpDown = (touchDeltaPosition.y * sensitivityY * Time.deltaTime); 
				   rotUpDown = !invertY ? rotUpDown * -1 : rotUpDown; 
			   // The change is added to the local Euler angles, so rotation accumulates with no
			   // clamp on either axis.
			   transform.localEulerAngles = transform.localEulerAngles + new Vector3(rotUpDown,rotLeftRight,0); 
			
}
		}
	
	public virtual void NewSensitivity(float newSen) 
	{
		sensitivityX = newSen;
		sensitivityY = newSen;
	}
}
