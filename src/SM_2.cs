/*
 * Blinks two traps on a four-second cycle: each is hidden for two seconds and then shown for two
 * seconds. Both coroutines start in the same frame, so the traps stay in step.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SM_2 : MonoBehaviour
{
    private GameObject moneytrap;
    private GameObject moneytrap2;
    // Start is called before the first frame update
    void Start()
    {
        // GameObject.Find only returns active objects, so both traps must be active when Start
        // runs.
        moneytrap = GameObject.Find("MoneyTrap");
        moneytrap2 = GameObject.Find("MoneyTrap2");
        StartCoroutine(TrapMoneyRoutine());
        StartCoroutine(TrapMoneyRoutine2());
    }

    IEnumerator TrapMoneyRoutine()
    {
        while (true)
        {
            yield return new WaitForSeconds(2.0f);
            moneytrap.SetActive(false);
            yield return new WaitForSeconds(2.0f);
            moneytrap.SetActive(true);
        }
    }

    IEnumerator TrapMoneyRoutine2()
    {
        while (true)
        {
            yield return new WaitForSeconds(2.0f);
            moneytrap2.SetActive(false);
            yield return new WaitForSeconds(2.0f);
            moneytrap2.SetActive(true);
        }
    }
}
