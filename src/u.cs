/*
 * Pans the object opposite a one-finger drag, moving speed units per pixel of touch movement along
 * its local x and y.
 */
using UnityEngine;

public class u : MonoBehaviour
  {
   public float speed = 1;
   
   public void Update(){
      if (Input.touchCount > 0) {
        if (Input.GetTouch(0).phase == TouchPhase.Moved) {
            Vector2 deltaPosition = Input.GetTouch(0).deltaPosition;
            
                transform.Translate(-deltaPosition.x * speed,  -deltaPosition.y * speed, 0);
        }
      }
   }
   

}
