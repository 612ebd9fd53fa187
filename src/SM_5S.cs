/*
 * Shows the mine for one and a half seconds after every five-second pause, giving a
 * six-and-a-half-second cycle.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SM_5S : MonoBehaviour
{
    public GameObject Mine;
    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(MineRoutine());
    }

    IEnumerator MineRoutine()
    {
        while (true)
        {
            yield return new WaitForSeconds(5.0f);
            Mine.SetActive(true);
            yield return new WaitForSeconds(1.5f);
            Mine.SetActive(false);
        }
    }
}
