/*
 * Drives a dragon that patrols between pointA and pointB, stops to fight a nearby player, and
 * drops money and a grenade on death. Each Movement call picks the player with the smaller
 * vertical offset and runs that player's range check, which sets isHit and the InCombat flag.
 * While isHit is set, the dragon holds still. Damage sets both as well, so a hit also freezes it.
 */
using System        . Collections       ;
using System        . Collections.Generic;
using UnityEngine   ;
using UnityEngine.UI;

public class Dragon : Enemy, IDamageable
{
    public int Health { get; set; }
    public GameObject ballfire;

    public GameObject _grenade;
    public override void Init()
    {
        base.Init();
        // Health is copied from the base health after base.Init, so Damage counts down from that
        // value.
        Health = health;
    }

    public override void Movement()
    {
        // The sprite is flipped while heading to pointA and unflipped toward pointB, and the
        // combat facing below can override this.
        if (currentTarget == pointA.position)
        {
            sprite.flipX = true;
        }else{sprite.flipX = false;}

        // Exact equality is reachable because MoveTowards lands on the target once the remaining
        // distance fits in one step.
        if (transform.position == pointA.position)
        {
            currentTarget = pointB.position;
            anim.SetTrigger("Idle");
        }else if (transform.position == pointB.position)
        {
            currentTarget = pointA.position;
            anim.SetTrigger("Idle");
        }
        if (!isHit)
        {
        transform.position = Vector3.MoveTowards(transform.position, currentTarget, speed * Time.deltaTime);
        }
        // When either player is down, the dragon leaves combat and skips the rest, so it patrols
        // again on the next frame.
        if (playerbeta.Health < 1)
        {
            anim.SetBool("InCombat",false);
            isHit = false;
            return;
        }
        if (playeralfa.Health < 1)
        {
            anim.SetBool("InCombat",false);
            isHit = false;
            return;
        }
        Vector3 distanceP2 = gost[0].transform.localPosition - transform.localPosition;
        Vector3 distanceP1 = gos[0].transform.localPosition - transform.localPosition;

void CheckCombatP1 ()
{
                // The range is a box of 10 units horizontally and 2 vertically, so an offset of
                // (4, 1) engages and (4, 3) does not.
                if (distanceP1.x > 10f || distanceP1.x < -10f || distanceP1.y > 2f || distanceP1.y < -2f)
                {
                    isHit = false;
                    anim.SetBool("InCombat",false);
                    return;
                }else
                {
                    anim.SetTrigger("Idle");
                    isHit = true;
                    anim.SetBool("InCombat",true);
                }
}
void CheckCombatP2 ()
{
    if (distanceP2.x > 10f || distanceP2.x < -10f || distanceP2.y > 2f || distanceP2.y < -2f)
                {
                    isHit = false;
                    anim.SetBool("InCombat",false);
                    return;
                }else
                {
                    anim.SetTrigger("Idle");
                    isHit = true;
                    anim.SetBool("InCombat",true);
                }
}
        // Facing reads InCombat as it stood before this frame's range check, which runs below.
        if (distanceP1.x > 0 && distanceP1.y * distanceP1.y < distanceP2.y * distanceP2.y && anim.GetBool("InCombat") == true)
        {
sprite.flipX = true;
        }
else if (distanceP1.x < 0 && distanceP1.y * distanceP1.y < distanceP2.y * distanceP2.y && anim.GetBool("InCombat") == true)
        {
sprite.flipX = false;
        }        

     
        if (distanceP2.x > 0 && distanceP1.y * distanceP1.y > distanceP2.y * distanceP2.y && anim.GetBool("InCombat") == true)
        {
sprite.flipX = true;
        }
else if (distanceP2.x < 0 && distanceP1.y * distanceP1.y > distanceP2.y * distanceP2.y && anim.GetBool("InCombat") == true)
        {
sprite.flipX = false;
        }

        // Squared y offsets compare vertical distance without sign. With distanceP1.y = 1 and
        // distanceP2.y = -3, 1 < 9, so CheckCombatP1 runs, and a tie falls to CheckCombatP2.
        if (distanceP1.y *distanceP1.y > distanceP2.y * distanceP2.y)
        {
            CheckCombatP2();
        }else if (distanceP1.y * distanceP1.y < distanceP2.y * distanceP2.y)
        {
            CheckCombatP1();
        }else {CheckCombatP2();}

    }

    public void Damage()
    {
        Debug.Log("Damage::dragon()");
        Health--;
        anim.SetTrigger("Hit");
        isHit = true;
        anim.SetBool("InCombat",true);
        // Destroy in Die is deferred to frame end, so the dragon's position is still valid for the
        // money drop. Only the hit that reaches 0 kills, so a later hit in the same call drops
        // nothing more.
        if (Health == 0)
        {
            Die();
            Instantiate(moneyPrefab, transform.position, Quaternion.identity).GetComponent<Money>().gems = gems;
        }
    }

    void Die()
    {
         // The death effect spawns one unit below the dragon's position.
         var burst = new Vector3(transform.position.x, transform.position.y - 1f,0);
        Instantiate(deathEffect, burst, Quaternion.identity);
        Instantiate(_grenade, this.transform.position, Quaternion.identity);
        Destroy(this.gameObject);
    }
public void Attack()
{
Instantiate(ballfire, transform.position, Quaternion.identity);
}
}
