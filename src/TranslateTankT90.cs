/*
 * Moves a tank forward, reverses and turns it after collisions, and keeps it from sinking below
 * height 7.2 or staying rolled over. Each Update applies the height floor, may clear the shared
 * escape flag, levels the roll, then runs the forward/reverse cycle in TranslateFN. TasadomDone
 * true marks a tank reversing after a hit.
 */
using UnityEngine;

public class TranslateTankT90 : MonoBehaviour
  {
  public float Timer1 = 0.0f;
  public float backwardTimer = 2.0f;
  public float RotateTimer = 5.0f;
  public int speed = 10;
  public int Backspeed = 4;
  public float DawaranSpeed = 30.0f;
  public bool TasadomDone;
  public bool TranslateBack;
  public static bool EscabeTime;
  private float SpeedToTarget = 15f;
  private float turnSpeed = 1.2f;
  public void Start()
  {
  
  }
  public void Awake()
  {
  EscabeTime = false;
  SpeedToTarget = 15f;
  }
  
  public void Update()
  {
  // Lifts the tank to y 7.2 whenever it drops lower; it may still rise higher.
  if(transform.position.y <7.2f)
{
Vector3 e = transform.position;
e.y = 7.2f;
transform.position = e;
}
 // A tank mid-reverse clears the static escape flag for every tank.
 if(EscabeTime)
   if(TasadomDone)
   EscabeTime=false;
  
  TankEnqilab();
  TranslateFN();

  }
  
  
  
  public void OnCollisionEnter (Collision hit) 
    {
    if(hit.gameObject.tag=="soldier")
         {
         TasadomDone = true;
         TranslateBack = true;
         }
         
     if(hit.gameObject.tag=="Tank-T90")
         {
         TasadomDone = true;
         TranslateBack = true;
         } 
         if(hit.gameObject.tag=="Jedar")
         {
         TasadomDone = true;
         TranslateBack = true;
         }
         if(hit.gameObject.tag=="Jedar")
         {
         TasadomDone = true;
         TranslateBack = true;
         }
       if(hit.gameObject.tag=="SomeThing")
         {
         TasadomDone = true;
         TranslateBack = true;
         }  
         
    }
  
  public void TranslateFN ()
     {  
     if(TasadomDone==false)
     transform.Translate( Vector3.forward * Time.deltaTime * speed );
     
     
     if(TranslateBack)
     {
     transform.Translate( Vector3.back * Time.deltaTime * Backspeed );
     Timer1 += 1*Time.deltaTime;
     // At 2 s reversing starts turning right at 30°/s; at 5 s the cycle resets and forward driving
     // resumes.
     if(Timer1 >= backwardTimer)
     RotateRight();
     
     if(Timer1 >= RotateTimer)
     {
     TranslateBack = false;
     TasadomDone = false;
     Timer1 = 0;
     }
     }
     
     }
     
  public void RotateRight ()
     {
     transform.Rotate( Vector3.up * Time.deltaTime * DawaranSpeed );
     }
     
      public void RotateLeft ()
     {
     transform.Rotate( Vector3.down * Time.deltaTime * DawaranSpeed );
     }
     
 public void TankEnqilab ()
{
// Roll angles from 15 to 340 degrees snap back to zero; smaller tilts either way remain.
if(transform.eulerAngles.z >=15)
{
if(transform.eulerAngles.z <=340)
{
Vector3 e = transform.eulerAngles;
e.z = 0;
transform.eulerAngles = e;
         
}
}
}   
}
