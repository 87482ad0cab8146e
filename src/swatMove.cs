/*
 * Caps the object's height at 2.5 and sets a collision animation flag for four seconds after
 * hitting tagged scenery or units.
 */
using UnityEngine;

public class swatMove : MonoBehaviour
{
public Animator anim;

public void Start ()
 {
       anim = (Animator)GetComponent("Animator");
 }
  public void Update ()
{
if(transform.position.y >2.5f)
{
Vector3 e = transform.position;
e.y = 2.5f;
transform.position = e;
}
}

 public void OnCollisionEnter (Collision hit) 
    {
               if(hit.gameObject.tag=="SomeThing" || hit.gameObject.tag=="soldier" || hit.gameObject.tag=="Tank-T90" || hit.gameObject.tag=="Tower" || hit.gameObject.tag=="Jedar"  || hit.gameObject.tag=="Tent")
         {
 anim.SetBool("SoldierTasadom" , true);
    // Each hit schedules its own reset, so an earlier hit's timer can clear the flag during a
    // later one.
    Invoke("SoldierTasadomFalse",4);
         }
    }
    
    public void SoldierTasadomFalse ()
    {
    anim.SetBool("SoldierTasadom" , false);
    }

}
