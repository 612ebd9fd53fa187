/*
 * Applies a pickup's effect when a player touches its 2D trigger, choosing the effect by
 * powerupID. A collider tagged Player is handled through its PlayerBeta component with an if/else
 * chain. One tagged Player1 is handled through PlayerAlfa with a switch. Player-specific effects
 * call the player component, and map-wide effects call SpawnManager or SM_4S on the Spawn_Manager
 * object. After firing, the pickup is destroyed, deactivated or left in place, depending on the
 * ID.
 */
using UnityEngine;

public class Powerup : MonoBehaviour
{
    //0 - TrippleShot, 1 -SpeedBoost, 2- Shields, 3- SNiper, 4 - RocketShot
    public int powerupID;
    public AudioClip _clip;
    private SpawnManager _spawnmanager;
    private SM_4S sm4s;
    /// <summary>
    /// Index 0 is moved and activated when the Player tag picks up ID 23 or 25, and index 1 when
    /// Player1 does, so those IDs need at least two entries.
    /// </summary>
    public GameObject[] Ufo;
    // Start is called before the first frame update
    void Start()
    {
        // Both components are read from the same Spawn_Manager object; if no active object has
        // that name, Find returns null and this line throws, leaving both fields unset.
        _spawnmanager = GameObject.Find("Spawn_Manager").GetComponent<SpawnManager>();
        sm4s = GameObject.Find("Spawn_Manager").GetComponent<SM_4S>();
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        // The tag decides which player component is looked up; any other tag, or the right tag
        // without the expected component, changes nothing.
        if (other.tag == "Player")
        {
            PlayerBeta _playerbeta = other.transform.GetComponent<PlayerBeta>();
            if (_playerbeta != null)
            {
                // ID 12 has an empty branch here, so a Player touch leaves this pickup untouched;
                // the Player1 side does the same with ID 11.
                if (powerupID == 12)
                {
                }else if (powerupID == 0)
                {
                    // Effects on the toucher are followed by Destroy, so these pickups fire once.
                    _playerbeta.SpecialShotActiveB(); 
                    Destroy(this.gameObject);   
                }else if (powerupID == 1)
                {
                    _playerbeta.JumpBoostActiveBeta();
                    Destroy(this.gameObject);
                }else if (powerupID == 2)
                {
                    _playerbeta.ShieldsActiveBeta();
                    //play shields sound
                    AudioSource.PlayClipAtPoint(_clip,transform.position);
                    Destroy(this.gameObject);
                }else if (powerupID == 3)
                {
                    _playerbeta.SniperActiveBeta();
                    Destroy(this.gameObject);
                }else if (powerupID == 4)
                {
                    _playerbeta.RocketActiveBeta();
                    Destroy(this.gameObject);
                }else if (powerupID == 5)
                {
                  // IDs 5, 6, 13, 14, 19, 20, 21 and 22 neither destroy nor deactivate the pickup,
                  // so every fresh entry into its trigger calls the effect again.
                  _spawnmanager.StartingTwoBomb();
                }else if (powerupID == 6)
                {
                    _spawnmanager.StartingTwoBombB();
                }else if (powerupID == 7)
                {
                    _spawnmanager.Chaos();
                    Destroy(this.gameObject);
                }else if (powerupID == 8)
                {
                    _spawnmanager.Arrows();
                    Destroy(this.gameObject);
                }else if (powerupID == 9)
                {
                    // For IDs 9 and 10, Player calls the Beta turret methods, while the Player1
                    // branch calls the Alfa ones.
                    _spawnmanager.TurretBeta();
                    Destroy(this.gameObject);
                }else if (powerupID == 10)
                {
                    _spawnmanager.TurretBetaB();
                    Destroy(this.gameObject);
                }else if (powerupID == 11)
                {
                    // ID 11 triggers FireRoomAlfa only for Player; for Player1 the room is
                    // FireRoomBeta under ID 12.
                    _spawnmanager.FireRoomAlfa();
                    Destroy(this.gameObject);
                }else if (powerupID == 13)
                {
                    _spawnmanager.Trap1();
                }else if (powerupID == 14)
                {
                    _spawnmanager.Trap2();
                }else if (powerupID == 15)
                {
                    _spawnmanager.WallTrap1();
                    Destroy(this.gameObject);
                }else if (powerupID == 16)
                {
                    _spawnmanager.WallTrap2();
                    Destroy(this.gameObject);
                }else if (powerupID == 17)
                {
                    // IDs 17 and 19 both call PowerIce; the only difference is that 19 leaves the
                    // pickup in place.
                    _playerbeta.PowerIce();
                    Destroy(this.gameObject);
                }else if (powerupID == 18)  ///(18) HandGrenade
                {
                    _playerbeta.HandGrenade();
                    Destroy(this.gameObject);
                }else if (powerupID == 19)
                {
                    _playerbeta.PowerIce();
                }else if (powerupID == 20)   ///Bombs Power Up (20)
                {
                    _spawnmanager.BombsMap11();
                }else if (powerupID == 21)   ///Flame Power Up (21)
                {
                    _spawnmanager.FlameMap12();
                }else if (powerupID == 22)   ///Flame Power Up (22)
                {
                    _spawnmanager.FlameMap12b();
                }else if (powerupID == 23)  ///UFO id(23)
                {
                    // The Player UFO uses Ufo[0]: it is switched on and moved to the pickup's
                    // position before the spawn manager is told to manage it.
                    Ufo[0].SetActive(true);  ///Sets UFO beta on
                    Ufo[0].transform.position = transform.position;  ///Sets spawn UFO at powerup
                    _spawnmanager.ManageUfoBeta();
                    // Deactivating instead of destroying keeps this object and its Ufo references
                    // intact, so a later SetActive(true) brings the same pickup back.
                    gameObject.SetActive(false);
                }else if (powerupID == 24)  ///TrapsUFO id(24)
                {
                    _spawnmanager.TrapsUfo();
                    Destroy(this.gameObject);
                }else if (powerupID == 25)  ///UFO X id(25)
                {
                    Ufo[0].SetActive(true);  ///Sets UFO beta on
                    Ufo[0].transform.position = transform.position;  ///Sets spawn UFO at powerup
                    _spawnmanager.ManageUfoXbeta();
                    gameObject.SetActive(false);
                }else if (powerupID == 26)
                {
                    // ID 26 goes to SM_4S rather than SpawnManager: SpawnMisle spawns six missiles
                    // and re-enables a button eight seconds later.
                    sm4s.SpawnMisle();
                    gameObject.SetActive(false);
                }else{
                    // IDs outside the handled set only log, and the pickup stays.
                    Debug.Log("Defaultvalue");
                }
            }
            
        }else if (other.tag == "Player1")
        {
            // The Player1 branch checks the same IDs through PlayerAlfa's methods; if PlayerAlfa
            // is missing, the pickup is left untouched.
            PlayerAlfa _playeralfa = other.transform.GetComponent<PlayerAlfa>();
            {
                if (_playeralfa != null)
                {
                    switch (powerupID)
                    {
                        // ID 11 does nothing for Player1, matching the empty ID 12 branch on the
                        // Player side.
                        case 11:
                            break;
                        case 0:
                            _playeralfa.SpecialShotActive(); 
                            Destroy(this.gameObject);
                            break;
                        case 1:
                            _playeralfa.JumpBoostActiveAlfa();
                            Destroy(this.gameObject);
                            break;
                        case 2:
                            _playeralfa.ShieldsActiveAlfa();
                            //play shields sound
                            AudioSource.PlayClipAtPoint(_clip,transform.position);
                            Destroy(this.gameObject);
                            break;
                        case 3:
                            _playeralfa.SniperActiveAlfa();
                            Destroy(this.gameObject);
                            break;
                        case 4:
                            _playeralfa.RocketActiveAlfa();
                            Destroy(this.gameObject);
                            break;
                        case 5:
                            _spawnmanager.StartingTwoBomb();
                            break;
                        case 6:
                            _spawnmanager.StartingTwoBombB();
                            break;
                        case 7:
                            _spawnmanager.Chaos();
                            Destroy(this.gameObject);
                            break;
                        case 8:
                            _spawnmanager.Arrows();
                            Destroy(this.gameObject);
                            break;
                        case 9:
                            _spawnmanager.TurretAlfa();
                            Destroy(this.gameObject);
                            break;
                        case 10:
                            _spawnmanager.TurretAlfaB();
                            Destroy(this.gameObject);
                            break;
                        case 12:
                            _spawnmanager.FireRoomBeta();
                            Destroy(this.gameObject);
                            break;
                        case 13:
                            _spawnmanager.Trap1();
                            break;
                        case 14:
                            _spawnmanager.Trap2();
                            break;
                        case 15:
                            _spawnmanager.WallTrap1();
                            Destroy(this.gameObject);
                            break;
                        case 16:
                            _spawnmanager.WallTrap2();
                            Destroy(this.gameObject);
                            break;
                        case 17:
                            _playeralfa.PowerIce();
                            Destroy(this.gameObject);
                            break;
                        case 18:  ///HandGrenade
                            _playeralfa.HandGrenade();
                            Destroy(this.gameObject);
                            break;
                        case 19:
                            _playeralfa.PowerIce();
                            break;
                        case 20:   ///Bombs Power Up (20)
                            _spawnmanager.BombsMap11();
                            break;
                        case 21:   ///Flame Power Up (21)
                            _spawnmanager.FlameMap12();
                            break;
                        case 22:   ///Flame Power Up (22)
                            _spawnmanager.FlameMap12b();
                            break;
                        case 23:  ///UFO id(23)
                            // Player1 uses Ufo[1]; otherwise this matches the ID 23 path for
                            // Player, with ManageUfoAlfa in place of ManageUfoBeta.
                            Ufo[1].SetActive(true);  ///Sets UFO alfa on
                            Ufo[1].transform.position = transform.position;  ///Sets spawn UFO alfa at powerup
                            _spawnmanager.ManageUfoAlfa();
                            gameObject.SetActive(false);
                            break;
                        case 24:  ///TrapsUFO id(24)
                            _spawnmanager.TrapsUfo();
                            Destroy(this.gameObject);
                            break;
                        case 25:  ///UFO X id(25)
                            Ufo[1].SetActive(true);  ///Sets UFO alfa on
                            Ufo[1].transform.position = transform.position;  ///Sets spawn UFO at powerup
                            // ID 25 likewise reuses Ufo[1] but calls the X variant of the manager.
                            _spawnmanager.ManageUfoXalfa();
                            gameObject.SetActive(false);
                            break;
                        case 26:
                            sm4s.SpawnMisle();
                            gameObject.SetActive(false);
                            break;
                        default:
                            // Unknown IDs only log, and the pickup stays.
                            Debug.Log("Defaultvalue");
                            break;
                    }
                }
            }
        }
    }
}
