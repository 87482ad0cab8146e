/*
 * Moves the object forward along local z at twice speed units per second.
 */
using UnityEngine;
public class walk : MonoBehaviour
{
   public float speed = 0.5f;

   public void Update () {
		transform.Translate(0, 0 ,2 * Time.deltaTime * speed);
	}


}
