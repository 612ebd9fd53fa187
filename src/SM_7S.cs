/*
 * Hides the cannon buttons for three seconds, then shows them for three seconds, repeating; the
 * first hide comes three seconds after start.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SM_7S : MonoBehaviour
{
    public GameObject Buttons;
    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(RoutineCannonButtons());
    }

   IEnumerator RoutineCannonButtons()
    {
        while (true)
        {
            yield return new WaitForSeconds(3.0f);
            Buttons.SetActive(false);
            yield return new WaitForSeconds(3.0f);
            Buttons.SetActive(true);
        }
    }
   

   
}
