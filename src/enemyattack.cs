/*
 * Turns an object toward Me and drives it forward while chkdistX and chkdistZ are both strictly
 * within ±5000.
 */
using UnityEngine;

public class enemyattack : MonoBehaviour
  {
  public Transform Me;
  public float ta25eer = 0.1f;
  public int chkdistX ;
    public int chkdistZ ;
public float translateSpeed = 1;

public void Update()
    {
     if(chkdistX<5000 && chkdistZ <5000 && chkdistX >(-5000)&& chkdistZ>(-5000))
     {

        Quaternion targetRotation = Quaternion.LookRotation(Me.position - transform.position);
        
    transform.rotation = Quaternion.Slerp(transform.rotation, targetRotation,25 * Time.deltaTime * ta25eer);
    transform.Translate( new Vector3(0, 0, 29 * Time.deltaTime * translateSpeed));

        }
        
            // Inside ±10 on both, this backward move cancels the forward one above, so the object
            // stops advancing but keeps turning.
            if(chkdistX<10 && chkdistZ <10 && chkdistX >(-10)&& chkdistZ>(-10))
     {
      transform.Translate( new Vector3(0, 0, -29 * Time.deltaTime * translateSpeed));
      }
    }
  }
