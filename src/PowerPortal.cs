/*
 * Teleports whichever player enters the portal's trigger to a destination picked by powerportalID.
 * Start looks up both players, two spawn points and the SpawnManager by name. The trigger then
 * moves the matching object. Tag "Player" moves PlayerBeta and tag "Player1" moves PlayerAlfa.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class PowerPortal : MonoBehaviour
{

    GameObject playerbeta;
    GameObject playeralfa;

    [SerializeField]
    public int powerportalID;
    GameObject BushSpawnPoint;
    SpawnManager _spawnmanager;
    GameObject SpawnPoint3Floor;

    

    // Start is called before the first frame update
    void Start()
    {
        // These objects are found by exact name once at start, so renaming them in the scene
        // breaks the lookups.
        playerbeta = GameObject.Find("PlayerBeta");
        playeralfa = GameObject.Find("PlayerAlfa");
        BushSpawnPoint = GameObject.Find("SpawnBush");
        _spawnmanager = GameObject.Find("Spawn_Manager").GetComponent<SpawnManager>();
        SpawnPoint3Floor = GameObject.Find("spawnpoint3floor");

    }

    /// <summary>
    /// Other tags are ignored.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "Player")
        {
            // IDs 0 to 2 go to fixed coordinates, 3 to the bush spawn, 4 to the bush spawn while
            // also calling FireHouse, and 5 to the third floor spawn. Any other ID does nothing.
            switch (powerportalID)
            {
                case 0:
                    playerbeta.transform.position = new Vector3(0, 7.7f, 0);
                    break;

                case 1:
                    playerbeta.transform.position = new Vector3(-15f, 10, 0);
                    break;
                case 2:
                    playerbeta.transform.position = new Vector3(15, 10, 0);
                    break;
                case 3:
                    playerbeta.transform.position = BushSpawnPoint.transform.position;
                    break;
                // Same destination as case 3, plus the spawn manager's FireHouse call.
                case 4:
                    playerbeta.transform.position = BushSpawnPoint.transform.position;
                    _spawnmanager.FireHouse();
                    break;
                case 5:
                    playerbeta.transform.position = SpawnPoint3Floor.transform.position;
                    break;
            }
        }
        else if (other.tag == "Player1")
        {
            // The same table as for PlayerBeta, applied to PlayerAlfa.
            switch (powerportalID)
            {
                case 0:
                    playeralfa.transform.position = new Vector3(0, 7.7f, 0);
                    break;

                case 1:
                    playeralfa.transform.position = new Vector3(-15f, 10, 0);
                    break;
                case 2:
                    playeralfa.transform.position = new Vector3(15, 10, 0);
                    break;
                case 3:
                    playeralfa.transform.position = BushSpawnPoint.transform.position;
                    break;
                case 4:
                    playeralfa.transform.position = BushSpawnPoint.transform.position;
                    _spawnmanager.FireHouse();
                    break;
                case 5:
                    playeralfa.transform.position = SpawnPoint3Floor.transform.position;
                    break;
            }
        }
    }
}
