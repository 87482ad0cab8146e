/*
 * Walks a soldier forward, backs it up and turns it after hitting soldiers, tanks or Jedar-tagged
 * objects, and steers it toward target while the shared escape flag is set. Here TasadomDone false
 * means walking forward; a hit sets it true along with TranslateBack until the reverse cycle in
 * TranslateFN ends.
 */
using UnityEngine;

public class TranslateSoldier : MonoBehaviour
  {
  public float Timer1 = 0.0f;
  public float backwardTimer = 2.0f;
  public float RotateTimer = 5.0f;
  public int speed = 1;
  public int Backspeed = 4;
  public float DawaranSpeed = 30.0f;
  public bool TasadomDone = false;
  public bool TranslateBack;
  public static bool EscabeTime;
  private float SpeedToTarget = 15f;
  private float turnSpeed = 1.2f;
  public Vector3 target;
  
  public void Start()
  {

  }
  public void Awake()
  {
  EscabeTime = false;
  SpeedToTarget = 15f;
  speed = 1;
  }
  
  public void Update()
  {
  // A soldier still reversing cancels the escape, and since the flag is static this cancels it for
  // every soldier.
  if(EscabeTime)
   if(TasadomDone)
   EscabeTime=false;
   
  // While escaping, TranslateFN is called twice per frame, doubling walk, reverse and timer rates.
  if(EscabeTime)
     TranslateFN();
  
  TranslateFN();
  EscabeFN();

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
    }
  
  public void TranslateFN ()
     {  
     if(TasadomDone==false)
     transform.Translate( Vector3.forward * Time.deltaTime * speed );
     
     
     if(TranslateBack)
     {
     transform.Translate( Vector3.back * Time.deltaTime * Backspeed );
     Timer1 += 1*Time.deltaTime;
     // With defaults: 2 s straight back at 4 units/s, then 3 s more while turning right, roughly
     // 90° in all.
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
     
  public void EscabeFN ()
   {
 
      if(EscabeTime)
      {
    Quaternion targetRotation = Quaternion.LookRotation(target - transform.position);
    transform.rotation = Quaternion.Slerp(transform.rotation, targetRotation,turnSpeed * Time.deltaTime);
    transform.Translate( new Vector3(0, 0, SpeedToTarget * Time.deltaTime));
      
      }
      
   }
}
