/*
 * Moves an enemy toward the Me transform and fires rockets at it. Update steers and drives forward
 * while the X and Z offsets are both within 5000, and backs up while they are within 50. It then
 * calls shootable to refresh those offsets and the 280-unit range flag. When in range, AttackTank
 * launches qazifaPrefab from the child "madfa3".
 */
using System;
using UnityEngine;

[Serializable]
public class SwatAttack : MonoBehaviour
{
    public Transform Me;
    public Transform qazifaPrefab;
    public Transform madfa3Eexp;
    public bool MeInRange;
    public int qwatdaf3 = 6000;
    public object reloaded;
    public int entazer = 20;
    public int shotTime;
    public float ta25eer = 0.1f;
    public int chkdistX;
    public int chkdistZ;
    public float speed = 1;
    public float translateSpeed = 0.2f;

    public virtual void Update()
    {
        // These offsets were stored by shootable on the previous frame. On the first frame both
        // are 0, so the forward move and the backward move cancel out.
        if (chkdistX < 5000 && chkdistZ < 5000 && chkdistX > -5000 && chkdistZ > -5000)
        {
            Quaternion Rotation = Quaternion.LookRotation(Me.position - transform.position);
            transform.rotation = Quaternion.Slerp(transform.rotation, Rotation, 20 * Time.deltaTime * ta25eer);
            transform.Translate(0, 0, 30 * Time.deltaTime * translateSpeed);
        }
        if (chkdistX < 50 && chkdistZ < 50 && chkdistX > -50 && chkdistZ > -50)
            transform.Translate(0, 0, -30 * Time.deltaTime * translateSpeed);

        shootable();
        if (MeInRange)
        {
            shotTime = (int)Time.time;
            // The boxed int becomes false only when it is 0, so firing is blocked during any
            // second divisible by 7. For example, at time 13.4, 13 % 7 = 6, so a shot is allowed.
            // AttackTank then stores 13 in entazer, so the rest of that second fires nothing more.
            reloaded = (shotTime % 7);
            if (Convert.ToBoolean(reloaded))
            {
                AttackTank(shotTime);
                MeInRange = false;
            }
        }
    }

    public virtual void Awake()
    {
        reloaded = true;
    }

    public virtual void shootable()
    {
        float x = transform.position.x;
        float z = transform.position.z;
        float x2 = Me.transform.position.x;
        float z2 = Me.transform.position.z;
        chkdistX = (int)(x2 - x);
        chkdistZ = (int)(z2 - z);
        if (chkdistX < 280 && chkdistZ < 280 && chkdistX > -280 && chkdistZ > -280)
            MeInRange = true;
        else
            MeInRange = false;
    }

    public virtual void AttackTank(object shotTime)
    {
        if (Me && MeInRange && Convert.ToInt32(shotTime) != entazer)
        {
            Transform newRocket = (Transform)Instantiate(qazifaPrefab, transform.Find("madfa3").transform.position, Quaternion.identity);
            newRocket.rigidbody.AddRelativeForce(transform.forward * qwatdaf3);
            entazer = Convert.ToInt32(shotTime);
        }
    }
}
