/*
 * When an object tagged Player1 that has a PlayerAlfa component enters, resets its life display
 * and hides its spawn point.
 */
using UnityEngine;

public class resetLifealfa : MonoBehaviour
{
    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "Player1")
        {

            PlayerAlfa alfa = other.GetComponent<PlayerAlfa>();
            if (alfa != null)
            {
                alfa.ResetLifeDisplay1();
                alfa.SpawnPointalfa.SetActive(false);
            }
         
           
        }
        
    }
}
