/*
 * Hazard that blinks its damage line, removes itself after 15 seconds, and is destroyed on the
 * fifth call to Damage.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TrapUfo : MonoBehaviour, IDamageable
{
    public GameObject damageline;

    public int Health { get; set; }

   
    void Start()
    {
        StartCoroutine(DamagelineRoutine());
        StartCoroutine(LifeRoutine());
        Health = 5;
    }

    IEnumerator DamagelineRoutine()
    {
        // Repeats until the object is destroyed: the line is hidden, then shown, each for 0.4
        // seconds.
        while (true)
        {
            damageline.SetActive(false);
            yield return new WaitForSeconds(0.4f);
            damageline.SetActive(true);
            yield return new WaitForSeconds(0.4f);
        }
    }

   IEnumerator LifeRoutine()
    {
        yield return new WaitForSeconds(15f);
        Destroy(this.gameObject);
    }

    public void Damage()
    {
        Health--;

        if (Health < 1)
        {
            Destroy(this.gameObject);
        }
    }
}
