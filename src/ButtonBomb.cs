/*
 * Pickup that, when a Player or Player1 tagged collider enters it, calls StartingBomb on the
 * SpawnManager found on the Spawn_Manager object and then destroys itself.
 */
using UnityEngine;

public class ButtonBomb : MonoBehaviour
{

    private SpawnManager _spawnmanager;
    // Start is called before the first frame update
    void Start()
    {
        _spawnmanager = GameObject.Find("Spawn_Manager").GetComponent<SpawnManager>();
    }


    private void OnTriggerEnter2D(Collider2D other) {
        if (other.tag == "Player" || other.tag == "Player1") {
            _spawnmanager.StartingBomb();
            Destroy(this.gameObject);
        }
    }
}
