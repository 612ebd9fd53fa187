/*
 * Makes damageline blink forever: it is hidden for half a second, then shown for half a second,
 * starting hidden, so it is active half of each one-second cycle.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class StaticDamageChanging : MonoBehaviour
{

    public GameObject damageline;

    private void Start()
    {
        StartCoroutine(DamagelineRoutine());
    }

    IEnumerator DamagelineRoutine()
    {
        while (true)
        {
            damageline.SetActive(false);
            yield return new WaitForSeconds(0.5f);
            damageline.SetActive(true);
            yield return new WaitForSeconds(0.5f);

        }
    }
}
