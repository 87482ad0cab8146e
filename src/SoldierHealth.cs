/*
 * Handles a soldier's death when it is struck by an object tagged with one of 24 level tags,
 * "L1-TALQA" through "L24-TALQA". The first matching collision adds one kill to the static counter
 * of the matching MissionN class and frees the body to tip over. It then switches off the
 * Animator, plays the legacy "Dead" clip and the death sound, and schedules DestroySoldier six
 * seconds later. The private SoldierIsHit flag latches on that first hit, so each soldier is
 * counted once. Besides the assigned Animator, the GameObject needs a Rigidbody, a legacy
 * Animation component with a "Dead" clip and an AudioSource.
 */
using System;
using UnityEngine;

[Serializable]
public class SoldierHealth : MonoBehaviour
{
    /// <summary>
    /// Set to true on the first counted hit and never cleared, so further collisions during the
    /// six-second delay before destruction cannot add to a mission counter again.
    /// </summary>
    private bool SoldierIsHit;
    /// <summary>
    /// Assigned in the inspector; it is disabled on death so it no longer drives the model while
    /// the legacy "Dead" clip plays.
    /// </summary>
    public Animator anim;
    /// <summary>
    /// Played through this object's AudioSource with PlayOneShot, which leaves that source's own
    /// assigned clip in place.
    /// </summary>
    public AudioClip DeathSound;

    /// <summary>
    /// Unity calls this for each collision this object's collider takes part in, including ground
    /// or other soldiers. The else-if chain runs at most one branch, chosen by the other object's
    /// tag, and a tag outside the 24 does nothing. Every branch performs the same death steps and
    /// differs only in which MissionN class is credited. A change to the death behaviour therefore
    /// has to be repeated in all 24 branches.
    /// </summary>
    public virtual void OnCollisionEnter(Collision hit)
    {
        // An exact, case-sensitive string match. No scene check is made, so an "L1-TALQA" object
        // always credits Mission1, whatever level is loaded.
        if (hit.gameObject.tag == "L1-TALQA")
        {
            if (!SoldierIsHit)
            {
                // KilledSoldier is accessed through the class name, so it is static and shared by
                // every soldier. Each soldier adds to it at most once.
                Mission1.KilledSoldier++;
                SoldierIsHit = true;
                // ANDing with the complement clears only the FreezeRotationX bit and keeps every
                // other constraint. For example, starting from FreezeRotation (X, Y and Z frozen),
                // this line and the next leave only FreezeRotationY, so physics can tip the body
                // over while it still cannot spin about the vertical axis.
                rigidbody.constraints = rigidbody.constraints & ~RigidbodyConstraints.FreezeRotationX;
                rigidbody.constraints = rigidbody.constraints & ~RigidbodyConstraints.FreezeRotationZ;
                // Turned off before the legacy clip starts, so the two animation systems are not
                // both posing the model.
                anim.enabled = false;
                // Uses the legacy Animation component, so "Dead" must be in its clip list.
                animation.Play("Dead");
                audio.PlayOneShot(DeathSound);
                // Invoke finds DestroySoldier by name, so renaming that method silently stops the
                // removal. The delay of 6 seconds is measured in scaled time.
                Invoke("DestroySoldier", 6);
            }
        }
        else if (hit.gameObject.tag == "L2-TALQA")
        {
            if (!SoldierIsHit)
            {
                // The same death steps as the L1 branch, crediting Mission2 instead.
                Mission2.KilledSoldier++;
                SoldierIsHit = true;
                rigidbody.constraints = rigidbody.constraints & ~RigidbodyConstraints.FreezeRotationX;
                rigidbody.constraints = rigidbody.constraints & ~RigidbodyConstraints.FreezeRotationZ;
                anim.enabled = false;
                animation.Play("Dead");
                audio.PlayOneShot(DeathSound);
                Invoke("DestroySoldier", 6);
            }
        }
        else if (hit.gameObject.tag == "L3-TALQA")
        {
            if (!SoldierIsHit)
            {
                Mission3.KilledSoldier++;
                // From this branch on, the flag is set after the constraint changes rather than
                // before. Nothing in between reads it, so the order has no effect.
                rigidbody.constraints = rigidbody.constraints & ~RigidbodyConstraints.FreezeRotationX;
                rigidbody.constraints = rigidbody.constraints & ~RigidbodyConstraints.FreezeRotationZ;
                SoldierIsHit = true;
                anim.enabled = false;
                animation.Play("Dead");
                audio.PlayOneShot(DeathSound);
                Invoke("DestroySoldier", 6);
            }
        }
        else if (hit.gameObject.tag == "L4-TALQA")
        {
            if (!SoldierIsHit)
            {
                Mission4.KilledSoldier++;
                rigidbody.constraints = rigidbody.constraints & ~RigidbodyConstraints.FreezeRotationX;
                rigidbody.constraints = rigidbody.constraints & ~RigidbodyConstraints.FreezeRotationZ;
                SoldierIsHit = true;
                anim.enabled = false;
                animation.Play("Dead");
                audio.PlayOneShot(DeathSound);
                Invoke("DestroySoldier", 6);
            }
        }
        else if (hit.gameObject.tag == "L5-TALQA")
        {
            if (!SoldierIsHit)
            {
                Mission5.KilledSoldier++;
                rigidbody.constraints = rigidbody.constraints & ~RigidbodyConstraints.FreezeRotationX;
                rigidbody.constraints = rigidbody.constraints & ~RigidbodyConstraints.FreezeRotationZ;
                SoldierIsHit = true;
                anim.enabled = false;
                animation.Play("Dead");
                audio.PlayOneShot(DeathSound);
                Invoke("DestroySoldier", 6);
            }
        }
        else if (hit.gameObject.tag == "L6-TALQA")
        {
            if (!SoldierIsHit)
            {
                Mission6.KilledSoldier++;
                rigidbody.constraints = rigidbody.constraints & ~RigidbodyConstraints.FreezeRotationX;
                rigidbody.constraints = rigidbody.constraints & ~RigidbodyConstraints.FreezeRotationZ;
                SoldierIsHit = true;
                anim.enabled = false;
                animation.Play("Dead");
                audio.PlayOneShot(DeathSound);
                Invoke("DestroySoldier", 6);
            }
        }
        else if (hit.gameObject.tag == "L7-TALQA")
        {
            if (!SoldierIsHit)
            {
                Mission7.KilledSoldier++;
                rigidbody.constraints = rigidbody.constraints & ~RigidbodyConstraints.FreezeRotationX;
                rigidbody.constraints = rigidbody.constraints & ~RigidbodyConstraints.FreezeRotationZ;
                SoldierIsHit = true;
                anim.enabled = false;
                animation.Play("Dead");
                audio.PlayOneShot(DeathSound);
                Invoke("DestroySoldier", 6);
            }
        }
        else if (hit.gameObject.tag == "L8-TALQA")
        {
            if (!SoldierIsHit)
            {
                Mission8.KilledSoldier++;
                rigidbody.constraints = rigidbody.constraints & ~RigidbodyConstraints.FreezeRotationX;
                rigidbody.constraints = rigidbody.constraints & ~RigidbodyConstraints.FreezeRotationZ;
                SoldierIsHit = true;
                anim.enabled = false;
                animation.Play("Dead");
                audio.PlayOneShot(DeathSound);
                Invoke("DestroySoldier", 6);
            }
        }
        else if (hit.gameObject.tag == "L9-TALQA")
        {
            if (!SoldierIsHit)
            {
                Mission9.KilledSoldier++;
                rigidbody.constraints = rigidbody.constraints & ~RigidbodyConstraints.FreezeRotationX;
                rigidbody.constraints = rigidbody.constraints & ~RigidbodyConstraints.FreezeRotationZ;
                SoldierIsHit = true;
                anim.enabled = false;
                animation.Play("Dead");
                audio.PlayOneShot(DeathSound);
                Invoke("DestroySoldier", 6);
            }
        }
        else if (hit.gameObject.tag == "L10-TALQA")
        {
            if (!SoldierIsHit)
            {
                // Tags are compared as whole strings, so "L1-TALQA" never matches "L10-TALQA", nor
                // the reverse.
                Mission10.KilledSoldier++;
                rigidbody.constraints = rigidbody.constraints & ~RigidbodyConstraints.FreezeRotationX;
                rigidbody.constraints = rigidbody.constraints & ~RigidbodyConstraints.FreezeRotationZ;
                SoldierIsHit = true;
                anim.enabled = false;
                animation.Play("Dead");
                audio.PlayOneShot(DeathSound);
                Invoke("DestroySoldier", 6);
            }
        }
        else if (hit.gameObject.tag == "L11-TALQA")
        {
            if (!SoldierIsHit)
            {
                Mission11.KilledSoldier++;
                rigidbody.constraints = rigidbody.constraints & ~RigidbodyConstraints.FreezeRotationX;
                rigidbody.constraints = rigidbody.constraints & ~RigidbodyConstraints.FreezeRotationZ;
                SoldierIsHit = true;
                anim.enabled = false;
                animation.Play("Dead");
                audio.PlayOneShot(DeathSound);
                Invoke("DestroySoldier", 6);
            }
        }
        else if (hit.gameObject.tag == "L12-TALQA")
        {
            if (!SoldierIsHit)
            {
                Mission12.KilledSoldier++;
                rigidbody.constraints = rigidbody.constraints & ~RigidbodyConstraints.FreezeRotationX;
                rigidbody.constraints = rigidbody.constraints & ~RigidbodyConstraints.FreezeRotationZ;
                SoldierIsHit = true;
                anim.enabled = false;
                animation.Play("Dead");
                audio.PlayOneShot(DeathSound);
                Invoke("DestroySoldier", 6);
            }
        }
        else if (hit.gameObject.tag == "L13-TALQA")
        {
            if (!SoldierIsHit)
            {
                Mission13.KilledSoldier++;
                rigidbody.constraints = rigidbody.constraints & ~RigidbodyConstraints.FreezeRotationX;
                rigidbody.constraints = rigidbody.constraints & ~RigidbodyConstraints.FreezeRotationZ;
                SoldierIsHit = true;
                anim.enabled = false;
                animation.Play("Dead");
                audio.PlayOneShot(DeathSound);
                Invoke("DestroySoldier", 6);
            }
        }
        else if (hit.gameObject.tag == "L14-TALQA")
        {
            if (!SoldierIsHit)
            {
                Mission14.KilledSoldier++;
                rigidbody.constraints = rigidbody.constraints & ~RigidbodyConstraints.FreezeRotationX;
                rigidbody.constraints = rigidbody.constraints & ~RigidbodyConstraints.FreezeRotationZ;
                SoldierIsHit = true;
                anim.enabled = false;
                animation.Play("Dead");
                audio.PlayOneShot(DeathSound);
                Invoke("DestroySoldier", 6);
            }
        }
        else if (hit.gameObject.tag == "L15-TALQA")
        {
            if (!SoldierIsHit)
            {
                Mission15.KilledSoldier++;
                rigidbody.constraints = rigidbody.constraints & ~RigidbodyConstraints.FreezeRotationX;
                rigidbody.constraints = rigidbody.constraints & ~RigidbodyConstraints.FreezeRotationZ;
                SoldierIsHit = true;
                anim.enabled = false;
                animation.Play("Dead");
                audio.PlayOneShot(DeathSound);
                Invoke("DestroySoldier", 6);
            }
        }
        else if (hit.gameObject.tag == "L16-TALQA")
        {
            if (!SoldierIsHit)
            {
                Mission16.KilledSoldier++;
                rigidbody.constraints = rigidbody.constraints & ~RigidbodyConstraints.FreezeRotationX;
                rigidbody.constraints = rigidbody.constraints & ~RigidbodyConstraints.FreezeRotationZ;
                SoldierIsHit = true;
                anim.enabled = false;
                animation.Play("Dead");
                audio.PlayOneShot(DeathSound);
                Invoke("DestroySoldier", 6);
            }
        }
        else if (hit.gameObject.tag == "L17-TALQA")
        {
            if (!SoldierIsHit)
            {
                Mission17.KilledSoldier++;
                rigidbody.constraints = rigidbody.constraints & ~RigidbodyConstraints.FreezeRotationX;
                rigidbody.constraints = rigidbody.constraints & ~RigidbodyConstraints.FreezeRotationZ;
                SoldierIsHit = true;
                anim.enabled = false;
                animation.Play("Dead");
                audio.PlayOneShot(DeathSound);
                Invoke("DestroySoldier", 6);
            }
        }
        else if (hit.gameObject.tag == "L18-TALQA")
        {
            if (!SoldierIsHit)
            {
                Mission18.KilledSoldier++;
                rigidbody.constraints = rigidbody.constraints & ~RigidbodyConstraints.FreezeRotationX;
                rigidbody.constraints = rigidbody.constraints & ~RigidbodyConstraints.FreezeRotationZ;
                SoldierIsHit = true;
                anim.enabled = false;
                animation.Play("Dead");
                audio.PlayOneShot(DeathSound);
                Invoke("DestroySoldier", 6);
            }
        }
        else if (hit.gameObject.tag == "L19-TALQA")
        {
            if (!SoldierIsHit)
            {
                Mission19.KilledSoldier++;
                rigidbody.constraints = rigidbody.constraints & ~RigidbodyConstraints.FreezeRotationX;
                rigidbody.constraints = rigidbody.constraints & ~RigidbodyConstraints.FreezeRotationZ;
                SoldierIsHit = true;
                anim.enabled = false;
                animation.Play("Dead");
                audio.PlayOneShot(DeathSound);
                Invoke("DestroySoldier", 6);
            }
        }
        else if (hit.gameObject.tag == "L20-TALQA")
        {
            if (!SoldierIsHit)
            {
                Mission20.KilledSoldier++;
                rigidbody.constraints = rigidbody.constraints & ~RigidbodyConstraints.FreezeRotationX;
                rigidbody.constraints = rigidbody.constraints & ~RigidbodyConstraints.FreezeRotationZ;
                SoldierIsHit = true;
                anim.enabled = false;
                animation.Play("Dead");
                audio.PlayOneShot(DeathSound);
                Invoke("DestroySoldier", 6);
            }
        }
        else if (hit.gameObject.tag == "L21-TALQA")
        {
            if (!SoldierIsHit)
            {
                Mission21.KilledSoldier++;
                rigidbody.constraints = rigidbody.constraints & ~RigidbodyConstraints.FreezeRotationX;
                rigidbody.constraints = rigidbody.constraints & ~RigidbodyConstraints.FreezeRotationZ;
                SoldierIsHit = true;
                anim.enabled = false;
                animation.Play("Dead");
                audio.PlayOneShot(DeathSound);
                Invoke("DestroySoldier", 6);
            }
        }
        else if (hit.gameObject.tag == "L22-TALQA")
        {
            if (!SoldierIsHit)
            {
                Mission22.KilledSoldier++;
                rigidbody.constraints = rigidbody.constraints & ~RigidbodyConstraints.FreezeRotationX;
                rigidbody.constraints = rigidbody.constraints & ~RigidbodyConstraints.FreezeRotationZ;
                SoldierIsHit = true;
                anim.enabled = false;
                animation.Play("Dead");
                audio.PlayOneShot(DeathSound);
                Invoke("DestroySoldier", 6);
            }
        }
        else if (hit.gameObject.tag == "L23-TALQA")
        {
            if (!SoldierIsHit)
            {
                Mission23.KilledSoldier++;
                rigidbody.constraints = rigidbody.constraints & ~RigidbodyConstraints.FreezeRotationX;
                rigidbody.constraints = rigidbody.constraints & ~RigidbodyConstraints.FreezeRotationZ;
                SoldierIsHit = true;
                anim.enabled = false;
                animation.Play("Dead");
                audio.PlayOneShot(DeathSound);
                Invoke("DestroySoldier", 6);
            }
        }
        else if (hit.gameObject.tag == "L24-TALQA" && !SoldierIsHit)
        {
            // Here the already-hit check is folded into the else-if condition. Because this is the
            // last branch, the result is the same: an already-hit soldier touched by an
            // "L24-TALQA" object simply falls out of the chain.
            Mission24.KilledSoldier++;
            rigidbody.constraints = rigidbody.constraints & ~RigidbodyConstraints.FreezeRotationX;
            rigidbody.constraints = rigidbody.constraints & ~RigidbodyConstraints.FreezeRotationZ;
            SoldierIsHit = true;
            anim.enabled = false;
            animation.Play("Dead");
            audio.PlayOneShot(DeathSound);
            Invoke("DestroySoldier", 6);
        }
    }

    /// <summary>
    /// Reached through the Invoke by name that OnCollisionEnter schedules, six seconds after the
    /// kill is counted.
    /// </summary>
    public virtual void DestroySoldier()
    {
        // Destroys the whole soldier GameObject, including this script, at the end of the current
        // frame.
        Destroy(gameObject);
    }
}
