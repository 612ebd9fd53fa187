/*
 * Every twenty seconds switches on one pair of UFO pickups in turn: the second pair first, then
 * the first pair, repeating on a forty-second cycle.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SM_3S : MonoBehaviour
{
    public GameObject powerupUfo ;
    public GameObject powerupUfo2 ;

    public GameObject powerupUfoX ;
    public GameObject powerupUfoX2 ;
    // Start is called before the first frame update
    void Start()
    {
      StartCoroutine(UfoRoutine());
    }

    IEnumerator UfoRoutine()
    {
        while (true)
        {   
            yield return new WaitForSeconds(20.0f);
            powerupUfo2.SetActive(true);
            powerupUfoX2.SetActive(true);
            yield return new WaitForSeconds(20.0f);
            powerupUfo.SetActive(true);
            powerupUfoX.SetActive(true);
        }
    }
}
