/*
 * Drives a vehicle forward, reverses and turns it after hitting soldiers, tanks or Jedar-tagged
 * objects, and stops it on park triggers. While the shared escape flag is set, it also steers
 * toward target. Each Update levels the roll, runs the forward/reverse cycle in TranslateFN, then
 * the escape steering in EscabeFN.
 */
using UnityEngine;

public class TranslateJeep : MonoBehaviour
  {
  public float Timer1 = 0.0f;
  public float backwardTimer = 2.0f;
  public float RotateTimer = 5.0f;
  public int speed = 10;
  public int Backspeed = 4;
  public float DawaranSpeed = 30.0f;
  public bool TasadomDone = true;
  public bool TranslateBack;
  /// <summary>
  /// Static, so one flag is shared by every instance, and any instance's Awake clears it for all.
  /// </summary>
  public static bool EscabeTime;
  private float SpeedToTarget = 15f;
  private float turnSpeed = 1.2f;
  public Vector3 target;
  
  public void Awake()
  {
  EscabeTime = false;
  SpeedToTarget = 15f;
  speed = 10;
  }
  
  public void Update()
  {
     // While escaping, TranslateFN runs twice this frame, so distance and Timer1 advance twice as
     // fast.
     if(EscabeTime)
    TranslateFN();
    
    TankEnqilab();
    TranslateFN();
    EscabeFN();

  }
  
  public void OnTriggerEnter (Collider hit) 
  {
  if(hit.gameObject.tag=="park1" || hit.gameObject.tag=="park2" || hit.gameObject.tag=="park3" || hit.gameObject.tag=="park4")
  {
  // Zeroing both speeds halts forward and escape movement; reversing uses Backspeed and continues.
  SpeedToTarget = 0;
  speed=0;
  }
  }
  
  public void OnCollisionEnter (Collision hit) 
    {
    if(hit.gameObject.tag=="soldier")
         {
         TasadomDone = false;
         TranslateBack = true;
         }
         
     if(hit.gameObject.tag=="Tank-T90")
         {
         TasadomDone = false;
         TranslateBack = true;
         } 
         if(hit.gameObject.tag=="Jedar")
         {
         TasadomDone = false;
         TranslateBack = true;
         }
    }
  
  public void TranslateFN ()
     {  
     if(TasadomDone==true)
     transform.Translate( Vector3.forward * Time.deltaTime * speed );
     
     
     if(TranslateBack)
     {
     transform.Translate( Vector3.back * Time.deltaTime * Backspeed );
     Timer1 += 1*Time.deltaTime;
     // With defaults the vehicle reverses alone for 2 s, then also turns right at 30°/s until 5 s,
     // about 90° of turn.
     if(Timer1 >= backwardTimer)
     RotateRight();
     
     if(Timer1 >= RotateTimer)
     {
     TranslateBack = false;
     TasadomDone = true;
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
     
  public void EscabeFN ()
   {
 
      if(EscabeTime)
      {
    Quaternion targetRotation = Quaternion.LookRotation(target - transform.position);
    transform.rotation = Quaternion.Slerp(transform.rotation, targetRotation,turnSpeed * Time.deltaTime);
    transform.Translate( new Vector3(0, 0, SpeedToTarget * Time.deltaTime));
      
      }
      
   }
   
  public void TankEnqilab ()
{
// eulerAngles.z runs 0–360, so a roll from 15 to 340 inclusive snaps to 0, while 10 or 350 stay.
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
