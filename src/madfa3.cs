/*
 * Eases the object's Euler angles toward v3To, each frame covering speed times deltaTime of the
 * remaining gap.
 */
using UnityEngine;



public class madfa3 : MonoBehaviour {
	
public float speed = 0.02f;


public Vector3 v3To = new Vector3(2025,0,0);
public Vector3 v3Current = new Vector3(0,0,0);


public void Start ()
 {
    transform.eulerAngles   = v3Current;
    
 }


public void Update () {
 
 v3Current = Vector3.Lerp(v3Current, v3To, Time.deltaTime * speed);
 transform.eulerAngles = v3Current;
}}
