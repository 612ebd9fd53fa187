/*
 * Makes the damage line blink continuously from Start.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GroundSky : MonoBehaviour
{
    public GameObject damageline;
    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(DamagelineRoutine());
    }

    /// <summary>
    /// Each state lasts 0.1 s, giving a 0.2 s cycle; the loop stops only when this object is
    /// deactivated or destroyed.
    /// </summary>
    IEnumerator DamagelineRoutine()
    {
        while (true)
        {
            damageline.SetActive(false);
            yield return new WaitForSeconds(0.1f);
            damageline.SetActive(true);
            yield return new WaitForSeconds(0.1f);
        }
    }
}
