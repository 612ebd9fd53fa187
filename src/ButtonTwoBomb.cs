/*
 * Makes a trigger into a one-shot switch. Touching it with either player tag starts the spawn
 * manager's two-bomb routine, then hides the object found as BUTTON2bomb.
 */
using System        . Collections       ;
using System        . Collections.Generic;
using UnityEngine   ;
using UnityEngine.UI;

public class ButtonTwoBomb : MonoBehaviour
{
    private SpawnManager _spawnmanager;
    private GameObject button;
   // Start is called before the first frame update
    void Start()
    {
        _spawnmanager = GameObject.Find("Spawn_Manager").GetComponent<SpawnManager>();
        // This object is found by name, so the object hidden on contact need not be this one.
        button = GameObject.Find("BUTTON2bomb");
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "Player" || other.tag == "Player1")
        {
            _spawnmanager.StartingTwoBomb();
            button.SetActive(false);
        }
    }
}
