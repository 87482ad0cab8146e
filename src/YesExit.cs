/*
 * Clicking plays a click sound, then quits the application a quarter second later.
 */
using UnityEngine;

public class YesExit : MonoBehaviour
  {
  public AudioClip click;
  
   public void OnMouseDown()
   {
   audio.PlayOneShot(click);
   Invoke("Quit", .25f);
   }
   
    public void Quit ()
    {
    Application.Quit();
    }
   
  
  }
