/*
 * Runs the level's timed spawning and the traps and control changes that other code starts through
 * the public methods. Start caches the Money component, the shop transform and the two player
 * spawn points, then starts endless loops that drop power-ups and coins from above. Each trap
 * spawns prefabs at slots of the shared spawnPosition array, switches scene objects on or off, and
 * starts a coroutine that undoes or repeats the effect after a delay. The bomb buttons are hidden
 * while some effects run and shown again by those coroutines, and no looping coroutine is ever
 * stopped here.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SpawnManager : MonoBehaviour
{
    [SerializeField]
    private GameObject[] powerups;

    //money
    [SerializeField]
    private GameObject _moneyPrefab;
    /// <summary>
    /// Found by the Money tag; if no such object exists, Start throws here and neither spawn loop
    /// starts.
    /// </summary>
    private Money _money;

    //Bombs

    public GameObject PlayerBE;
    public GameObject PlayerAE;

    public GameObject _bomb;
    public GameObject button2bomb;
    public GameObject button2bombB;

    /// <summary>
    /// The right axis of shop sets the push direction for some bombs and traps, while the others
    /// use this object's own right axis.
    /// </summary>
    private Transform shop;
    private Transform spawnbeta;
    private Transform spawnalfa;

    public GameObject flames;
    public GameObject flames2;

    public GameObject Arrow;


    public GameObject[] SpawnArrow;

    public GameObject[] Turrets;

    public GameObject[] objects;

    public GameObject[] spawnPosition;

    public GameObject[] joystick;

    private GameObject turretbeta;
    private GameObject turretalfa;

    private GameObject turretbetaB;
    private GameObject turretalfaB;

    /// <summary>
    /// Force magnitude for every bomb and trap launch in this class.
    /// </summary>
    [SerializeField]
    private float thrust = 10f;

    public GameObject bombButton;

    public GameObject bombButtonAlfa;


    public GameObject _TrapsUfo;

    private PlayerBeta playerbeta;
    private PlayerAlfa playeralfa;


    public GameObject JoystikXbeta;
    public GameObject IcebuttonXbeta;
    public GameObject ElektrikbuttonXbeta;
    public GameObject JoystikXalfa;
    public GameObject IceButtonXalfa;
    public GameObject ElektrikbuttonXalfa;



    public GameObject Changeplayer;
    public GameObject ChangeplayerA;

    public GameObject NumberBeta1;
    public GameObject NumberBeta2;
    public GameObject NumberAlfa1;
    public GameObject NumberAlfa2;



    void Start()
    {
        _money = GameObject.FindGameObjectWithTag("Money").GetComponent<Money>();
        shop = GameObject.Find("shop").GetComponent<Transform>();

        //powerup
        StartCoroutine(SpawnSpecialShotRoutine());

        //money
        StartCoroutine(SpawnMoneyRoutine());

        spawnbeta = GameObject.Find("Spawn__Beta").GetComponent<Transform>();
        spawnalfa = GameObject.Find("Spawn__Alfa").GetComponent<Transform>();
    }

    void Update()
    {

    }






    /// <summary>
    /// Each pass drops one of powerups[0] to [3] (an integer Range excludes its upper bound 4) at a
    /// random x between -21.6 and 21.6 and a height of 10, then waits a whole number of seconds
    /// from 16 to 19.
    /// </summary>
    IEnumerator SpawnSpecialShotRoutine()
    {
        while (true)
        {
            Vector3 posToSpawn = new Vector3(UnityEngine.Random.Range(-21.6f, 21.6f), 10f, 0);
            int randomPowerUp = UnityEngine.Random.Range(0, 4);
            Instantiate(powerups[randomPowerUp], posToSpawn, Quaternion.identity);
            yield return new WaitForSeconds(UnityEngine.Random.Range(16, 20));
        }
    }

    IEnumerator SpawnMoneyRoutine()
    {
        while (true)
        {
            // The height is drawn between 5.2 and 10, and a coin appears every 7 seconds.
            Vector3 posToSpawn = new Vector3(UnityEngine.Random.Range(-21.6f, 21.6f), UnityEngine.Random.Range(10f, 5.2f), 0);
            Instantiate(_moneyPrefab, posToSpawn, Quaternion.identity);
            yield return new WaitForSeconds(7.0f);
        }
    }


    /// <summary>
    /// Reactivates the player object, then moves it to the Spawn__Beta point cached in Start.
    /// </summary>
    public void ChangePosPlayerbeta()
    {
        PlayerBE.SetActive(true);
        PlayerBE.transform.position = spawnbeta.transform.position;
    }
    public void ChangePosPlayeralfa()
    {
        PlayerAE.SetActive(true);
        PlayerAE.transform.position = spawnalfa.transform.position;
    }





    public void StartingBomb()
    {
        StartCoroutine(BombRoutine());
    }
    /// <summary>
    /// Hides its button, launches bombs at (4.6, -6) and (10, -6) along this object's right axis,
    /// and shows the button again after 5 seconds, so the button cannot be used again during that
    /// time.
    /// </summary>
    public void StartingTwoBomb()
    {
        button2bomb.SetActive(false);
        Vector3 posToSpawn = new Vector3(4.6f, -6f, 0);
        GameObject bombObject1 = Instantiate(_bomb, posToSpawn, Quaternion.identity);
        Rigidbody2D bomb1RB = bombObject1.GetComponent<Rigidbody2D>();
        bomb1RB.AddForce(transform.right * thrust);

        Vector3 posToSpawn2 = new Vector3(10, -6f, 0);
        GameObject bombObject2 = Instantiate(_bomb, posToSpawn2, Quaternion.identity);
        Rigidbody2D bomb2RB = bombObject2.GetComponent<Rigidbody2D>();
        bomb2RB.AddForce(transform.right * thrust);

        StartCoroutine(Button2BombRoutine());
    }
    IEnumerator Button2BombRoutine()
    {
        yield return new WaitForSeconds(5.0f);
        button2bomb.SetActive(true);
    }

    /// <summary>
    /// Mirror of StartingTwoBomb on the negative x side, at (-5, -6) and (-10, -6), pushed along
    /// the shop's right axis and guarded by button2bombB.
    /// </summary>
    public void StartingTwoBombB()
    {
        button2bombB.SetActive(false);
        Vector3 posToSpawn = new Vector3(-5f, -6f, 0);
        GameObject bombObject1 = Instantiate(_bomb, posToSpawn, Quaternion.identity);
        Rigidbody2D bomb1RB = bombObject1.GetComponent<Rigidbody2D>();
        bomb1RB.AddForce(shop.right * thrust);

        Vector3 posToSpawn2 = new Vector3(-10, -6f, 0);
        GameObject bombObject2 = Instantiate(_bomb, posToSpawn2, Quaternion.identity);
        Rigidbody2D bomb2RB = bombObject2.GetComponent<Rigidbody2D>();
        bomb2RB.AddForce(shop.right * thrust);

        StartCoroutine(Button2BombRoutineB());
    }

    IEnumerator Button2BombRoutineB()
    {
        yield return new WaitForSeconds(5.0f);
        button2bombB.SetActive(true);
    }


    /// <summary>
    /// Drops from a height of 11.3 alternate between x -4 and x 4, three seconds apart, so each
    /// side gets a bomb every 6 seconds. Each call to StartingBomb adds another such loop.
    /// </summary>
    IEnumerator BombRoutine()
    {
        while (true)
        {
            Vector3 posToSpawn = new Vector3(-4f, 11.3f, 0);
            Instantiate(_bomb, posToSpawn, Quaternion.identity);

            yield return new WaitForSeconds(3f);

            Vector3 posToSpawn2 = new Vector3(4f, 11.3f, 0);
            Instantiate(_bomb, posToSpawn2, Quaternion.identity);

            yield return new WaitForSeconds(3);

        }
    }



    /// <summary>
    /// Turns on both flame objects with no timer; FireHouse does the same but turns them off again.
    /// </summary>
    public void Chaos()
    {
        flames.SetActive(true);
        flames2.SetActive(true);
    }




    public void Arrows()
    {

        StartCoroutine(ArrowRoutine());
    }


    /// <summary>
    /// Each 6-second cycle fires three arrows: from SpawnArrow[0] and [1] together, then from [2]
    /// three seconds later. SpawnArrow therefore needs at least three entries.
    /// </summary>
    IEnumerator ArrowRoutine()
    {
        while (true)
        {

            Instantiate(Arrow, SpawnArrow[0].transform.position, Quaternion.identity);



            Instantiate(Arrow, SpawnArrow[1].transform.position, Quaternion.identity);

            yield return new WaitForSeconds(3);

            Instantiate(Arrow, SpawnArrow[2].transform.position, Quaternion.identity);

            yield return new WaitForSeconds(3);

        }
    }




    /// <summary>
    /// The loop started here fires only while an active object named turret_Beta exists.
    /// </summary>
    public void TurretBeta()
    {
        Turrets[0].SetActive(true);
        StartCoroutine(LaserTurretBetaRoutine());
    }

    public void TurretBetaB()
    {
        Turrets[2].SetActive(true);
        StartCoroutine(LaserTurretBetaRoutineB());
    }


    /// <summary>
    /// GameObject.Find skips inactive objects, so while turret_Beta is hidden or missing, the loop
    /// only waits 0.1 s and searches again. Once found, it spawns objects[0] at spawnPosition[0]
    /// and then [1], half a second apart; with the 0.1 s wait a full cycle lasts 1.1 s.
    /// </summary>
    IEnumerator LaserTurretBetaRoutine()
    {
        while (true)
        {
            turretbeta = GameObject.Find("turret_Beta");
            if (turretbeta != null)
            {
                Instantiate(objects[0], spawnPosition[0].transform.position, Quaternion.identity);

                yield return new WaitForSeconds(.5f);

                Instantiate(objects[0], spawnPosition[1].transform.position, Quaternion.identity);

                yield return new WaitForSeconds(.5f);

            }
            yield return new WaitForSeconds(.1f);
        }
    }

    /// <summary>
    /// Same 1.1-second cycle, keyed to turret_BetaB, firing objects[2] from spawnPosition[4] and
    /// [5].
    /// </summary>
    IEnumerator LaserTurretBetaRoutineB()
    {
        while (true)
        {
            turretbetaB = GameObject.Find("turret_BetaB");
            if (turretbetaB != null)
            {
                GameObject LaserObject1 = Instantiate(objects[2], spawnPosition[4].transform.position, Quaternion.identity);
                // Trap2 blinks objects[2], so the copy is activated explicitly, as the Alfa
                // turrets do.
                LaserObject1.SetActive(true);

                yield return new WaitForSeconds(.5f);

                GameObject LaserObject2 = Instantiate(objects[2], spawnPosition[5].transform.position, Quaternion.identity);
                LaserObject2.SetActive(true);

                yield return new WaitForSeconds(.5f);

            }
            yield return new WaitForSeconds(.1f);
        }
    }






    public void TurretAlfa()
    {
        Turrets[1].SetActive(true);
        StartCoroutine(LaserTurretAlfaRoutine());
    }


    public void TurretAlfaB()
    {
        Turrets[3].SetActive(true);
        StartCoroutine(LaserTurretAlfaRoutineB());
    }



    /// <summary>
    /// Fires objects[1], the object that Trap1 and TrapMoneyRoutine hide and show, from
    /// spawnPosition[2] and [3]. Each copy is switched on, because Instantiate keeps the source's
    /// active state.
    /// </summary>
    IEnumerator LaserTurretAlfaRoutine()
    {
        while (true)
        {
            turretalfa = GameObject.Find("turret_Alfa");
            if (turretalfa != null)
            {
                GameObject LaserObject1 = Instantiate(objects[1], spawnPosition[2].transform.position, Quaternion.identity);
                LaserObject1.SetActive(true);


                yield return new WaitForSeconds(.5f);


                GameObject LaserObject2 = Instantiate(objects[1], spawnPosition[3].transform.position, Quaternion.identity);
                LaserObject2.SetActive(true);

                yield return new WaitForSeconds(.5f);

            }
            yield return new WaitForSeconds(.1f);
        }
    }

    /// <summary>
    /// Keyed to turret_AlfaB and fires objects[3] from spawnPosition[6] and [7]; these copies are
    /// also switched on explicitly.
    /// </summary>
    IEnumerator LaserTurretAlfaRoutineB()
    {
        while (true)
        {
            turretalfaB = GameObject.Find("turret_AlfaB");
            if (turretalfaB != null)
            {
                GameObject LaserObject1 = Instantiate(objects[3], spawnPosition[6].transform.position, Quaternion.identity);
                LaserObject1.SetActive(true);


                yield return new WaitForSeconds(.5f);


                GameObject LaserObject2 = Instantiate(objects[3], spawnPosition[7].transform.position, Quaternion.identity);
                LaserObject2.SetActive(true);

                yield return new WaitForSeconds(.5f);

            }
            yield return new WaitForSeconds(.1f);
        }
    }






    /// <summary>
    /// Each FireRoom method lights one flame object and leaves it on: flames2 for Beta and flames
    /// for Alfa.
    /// </summary>
    public void FireRoomBeta()
    {
        flames2.SetActive(true);
    }
    public void FireRoomAlfa()
    {
        flames.SetActive(true);
    }




    /// <summary>
    /// Hides objects[1] and launches two copies of objects[0] from spawnPosition[0] and [1] along
    /// the shop's right axis. TrapMoneyRoutineDeath then shows objects[1] again after 3 seconds and
    /// starts the endless blinking; a second call adds another blinking loop alongside the first.
    /// </summary>
    public void Trap1()
    {
        objects[1].SetActive(false);

        GameObject TrapObject2 = Instantiate(objects[0], spawnPosition[0].transform.position, Quaternion.identity);
        Rigidbody2D trapObject2RB = TrapObject2.GetComponent<Rigidbody2D>();
        trapObject2RB.AddForce(shop.right * thrust);


        GameObject TrapObject = Instantiate(objects[0], spawnPosition[1].transform.position, Quaternion.identity);
        Rigidbody2D trapObjectRB = TrapObject.GetComponent<Rigidbody2D>();
        trapObjectRB.AddForce(shop.right * thrust);

        StartCoroutine(TrapMoneyRoutineDeath());

    }



    IEnumerator TrapMoneyRoutineDeath()
    {
        yield return new WaitForSeconds(3.0f);
        objects[1].SetActive(true);
        StartCoroutine(TrapMoneyRoutine());
    }


    /// <summary>
    /// Blinks objects[1] with a 4-second period. Counting from the Trap1 call, it is hidden at 0 s,
    /// shown at 3 s, hidden at 5 s, shown at 7 s, and so on.
    /// </summary>
    IEnumerator TrapMoneyRoutine()
    {
        while (true)
        {
            yield return new WaitForSeconds(2f);
            objects[1].SetActive(false);

            yield return new WaitForSeconds(2F);

            objects[1].SetActive(true);
        }
    }



    /// <summary>
    /// Same sequence as Trap1, applied to objects[2] and launching from spawnPosition[2] and [3]
    /// along this object's own right axis.
    /// </summary>
    public void Trap2()
    {
        objects[2].SetActive(false);

        GameObject TrapObject2 = Instantiate(objects[0], spawnPosition[2].transform.position, Quaternion.identity);
        Rigidbody2D trapObject2RB = TrapObject2.GetComponent<Rigidbody2D>();
        trapObject2RB.AddForce(transform.right * thrust);


        GameObject TrapObject = Instantiate(objects[0], spawnPosition[3].transform.position, Quaternion.identity);
        Rigidbody2D trapObjectRB = TrapObject.GetComponent<Rigidbody2D>();
        trapObjectRB.AddForce(transform.right * thrust);

        StartCoroutine(TrapMoneyRoutineDeath2());

    }



    IEnumerator TrapMoneyRoutineDeath2()
    {
        yield return new WaitForSeconds(3.0f);
        objects[2].SetActive(true);
        StartCoroutine(TrapMoneyRoutine2());
    }


    IEnumerator TrapMoneyRoutine2()
    {
        while (true)
        {
            yield return new WaitForSeconds(2f);
            objects[2].SetActive(false);

            yield return new WaitForSeconds(2F);

            objects[2].SetActive(true);
        }
    }


    /// <summary>
    /// Both flames burn for 10 seconds. Each call starts its own timer, so calls at 0 s and at 8 s
    /// leave the flames off from 10 s on.
    /// </summary>
    public void FireHouse()
    {
        flames.SetActive(true);
        flames2.SetActive(true);

        StartCoroutine(FireHouseRoutine());
    }
    IEnumerator FireHouseRoutine()
    {
        yield return new WaitForSeconds(10.0f);
        flames.SetActive(false);
        flames2.SetActive(false);
    }


    /// <summary>
    /// Switches on Turrets[0] as TurretBeta does, but while turret_Beta is active its loop fires
    /// objects[3] from spawnPosition[4] and [5].
    /// </summary>
    public void WallTrap1()
    {
        Turrets[0].SetActive(true);
        StartCoroutine(WallTrap1Routine());
    }
    IEnumerator WallTrap1Routine()
    {
        while (true)
        {
            turretbeta = GameObject.Find("turret_Beta");
            if (turretbeta != null)
            {
                Instantiate(objects[3], spawnPosition[4].transform.position, Quaternion.identity);

                yield return new WaitForSeconds(.5f);

                Instantiate(objects[3], spawnPosition[5].transform.position, Quaternion.identity);

                yield return new WaitForSeconds(.5f);

            }
            yield return new WaitForSeconds(.1f);
        }
    }


    /// <summary>
    /// Keyed to turret_Alfa, firing objects[4] from spawnPosition[6] and [7], so objects needs five
    /// entries. The copies are not switched on explicitly, so they appear only if objects[4] is
    /// active.
    /// </summary>
    public void WallTrap2()
    {
        Turrets[1].SetActive(true);
        StartCoroutine(WallTrap2Routine());
    }
    IEnumerator WallTrap2Routine()
    {
        while (true)
        {
            turretalfa = GameObject.Find("turret_Alfa");
            if (turretalfa != null)
            {
                Instantiate(objects[4], spawnPosition[6].transform.position, Quaternion.identity);

                yield return new WaitForSeconds(.5f);



                Instantiate(objects[4], spawnPosition[7].transform.position, Quaternion.identity);

                yield return new WaitForSeconds(.5f);

            }
            yield return new WaitForSeconds(.1f);
        }
    }

    /// <summary>
    /// Hides both bomb buttons and drops one bomb at each of spawnPosition[0] to [7]. Slots 0, 1, 6
    /// and 7 are pushed along the shop's right axis, and slots 2 to 5 along this object's own right
    /// axis. Both buttons come back after 15 seconds.
    /// </summary>
    public void BombsMap11()
    {
        button2bombB.SetActive(false);
        button2bomb.SetActive(false);

        GameObject bombObject1 = Instantiate(_bomb, spawnPosition[0].transform.position, Quaternion.identity);
        Rigidbody2D bomb1RB = bombObject1.GetComponent<Rigidbody2D>();
        bomb1RB.AddForce(shop.right * thrust);

        GameObject bombObject2 = Instantiate(_bomb, spawnPosition[1].transform.position, Quaternion.identity);
        Rigidbody2D bomb2RB = bombObject2.GetComponent<Rigidbody2D>();
        bomb2RB.AddForce(shop.right * thrust);

        GameObject bombObject3 = Instantiate(_bomb, spawnPosition[2].transform.position, Quaternion.identity);
        Rigidbody2D bomb3RB = bombObject3.GetComponent<Rigidbody2D>();
        bomb3RB.AddForce(transform.right * thrust);

        GameObject bombObject4 = Instantiate(_bomb, spawnPosition[3].transform.position, Quaternion.identity);
        Rigidbody2D bomb4RB = bombObject4.GetComponent<Rigidbody2D>();
        bomb4RB.AddForce(transform.right * thrust);

        GameObject bombObject5 = Instantiate(_bomb, spawnPosition[4].transform.position, Quaternion.identity);
        Rigidbody2D bomb5RB = bombObject5.GetComponent<Rigidbody2D>();
        bomb5RB.AddForce(transform.right * thrust);

        GameObject bombObject6 = Instantiate(_bomb, spawnPosition[5].transform.position, Quaternion.identity);
        Rigidbody2D bomb6RB = bombObject6.GetComponent<Rigidbody2D>();
        bomb6RB.AddForce(transform.right * thrust);

        GameObject bombObject7 = Instantiate(_bomb, spawnPosition[6].transform.position, Quaternion.identity);
        Rigidbody2D bomb7RB = bombObject7.GetComponent<Rigidbody2D>();
        bomb7RB.AddForce(shop.right * thrust);

        GameObject bombObject8 = Instantiate(_bomb, spawnPosition[7].transform.position, Quaternion.identity);
        Rigidbody2D bomb8RB = bombObject8.GetComponent<Rigidbody2D>();
        bomb8RB.AddForce(shop.right * thrust);

        StartCoroutine(ResetButton_Map11());

    }


    IEnumerator ResetButton_Map11()
    {
        yield return new WaitForSeconds(15.0f);
        button2bombB.SetActive(true);
        button2bomb.SetActive(true);
    }




    /// <summary>
    /// flames burns for 6 seconds, and the bomb buttons return 8 seconds after that, 14 seconds
    /// after the call.
    /// </summary>
    public void FlameMap12()
    {
        flames.SetActive(true);
        button2bombB.SetActive(false);
        button2bomb.SetActive(false);

        StartCoroutine(RoutineFlameMap12());
    }

    IEnumerator RoutineFlameMap12()
    {
        yield return new WaitForSeconds(6.0f);
        flames.SetActive(false);
        yield return new WaitForSeconds(8.0f);
        button2bombB.SetActive(true);
        button2bomb.SetActive(true);
    }






    /// <summary>
    /// Same timing as FlameMap12, using flames2.
    /// </summary>
    public void FlameMap12b()
    {
        flames2.SetActive(true);
        button2bombB.SetActive(false);
        button2bomb.SetActive(false);

        StartCoroutine(RoutineFlame2Map12());
    }

    IEnumerator RoutineFlame2Map12()
    {
        yield return new WaitForSeconds(6.0f);
        flames2.SetActive(false);
        yield return new WaitForSeconds(8.0f);
        button2bombB.SetActive(true);
        button2bomb.SetActive(true);
    }




    /// <summary>
    /// GameObject.Find ignores inactive objects, so this works only while an object named
    /// PlayerBeta is active; otherwise GetComponent runs on null and throws. FixShield is called
    /// before PlayerBE is switched off, and control moves from joystick[0] to joystick[1] with the
    /// bomb button shown.
    /// </summary>
    public void ManageUfoBeta()
    {
        playerbeta = GameObject.Find("PlayerBeta").GetComponent<PlayerBeta>();
        playerbeta.FixShield();
        PlayerBE.SetActive(false);
        joystick[0].SetActive(false);
        joystick[1].SetActive(true);
        
        bombButton.SetActive(true);
    }

    public void ManageUfoAlfa()
    {
        playeralfa = GameObject.Find("PlayerAlfa").GetComponent<PlayerAlfa>();
        playeralfa.FixShield();
        PlayerAE.SetActive(false);
        joystick[2].SetActive(false);
        joystick[3].SetActive(true);
        
        bombButtonAlfa.SetActive(true);
    }



    public void TrapsUfo()
    {
        _TrapsUfo.SetActive(true);
    }



    /// <summary>
    /// Unlike ManageUfoBeta, it hides both Beta joysticks and the bomb button, then shows the X
    /// joystick with its ice and electric buttons.
    /// </summary>
    public void ManageUfoXbeta()
    {
        playerbeta = GameObject.Find("PlayerBeta").GetComponent<PlayerBeta>();
        playerbeta.FixShield();
        PlayerBE.SetActive(false);
        joystick[0].SetActive(false);
        joystick[1].SetActive(false);
        bombButton.SetActive(false);
        JoystikXbeta.SetActive(true);
        IcebuttonXbeta.SetActive(true);
        ElektrikbuttonXbeta.SetActive(true);
    }

    public void ManageUfoXalfa()
    {
        playeralfa = GameObject.Find("PlayerAlfa").GetComponent<PlayerAlfa>();
        playeralfa.FixShield();
        PlayerAE.SetActive(false);
        joystick[2].SetActive(false);
        joystick[3].SetActive(false);
        bombButtonAlfa.SetActive(false);
        JoystikXalfa.SetActive(true);
        IceButtonXalfa.SetActive(true);
        ElektrikbuttonXalfa.SetActive(true);
    }


    /// <summary>
    /// Shows Changeplayer for one second. Find sees only active objects, so if Number1 is active,
    /// NumberBeta1 is hidden and NumberBeta2 shown; otherwise, if Number2 is active, the reverse
    /// happens. If neither is found, only the overlay appears.
    /// </summary>
    public void ScreenBeta()
    {
        Changeplayer.SetActive(true);


        GameObject number1 = GameObject.Find("Number1");

        GameObject number2 = GameObject.Find("Number2");

        if (number1 != null)
        {
            NumberBeta1.SetActive(false);
            NumberBeta2.SetActive(true);
        }
        else if (number2 != null)
        {
            NumberBeta2.SetActive(false);
            NumberBeta1.SetActive(true);

        }

            
        StartCoroutine(WaitForChange());
    }   
    IEnumerator WaitForChange()
    {
        yield return new WaitForSeconds(1.0f);
        Changeplayer.SetActive(false);
    }


    public void ScreenAlfa()
    {
        ChangeplayerA.SetActive(true);

        

        GameObject number1 = GameObject.Find("NumberAlfa1");
        GameObject number2 = GameObject.Find("NumberAlfa2");

        if (number1 != null)
        {
            NumberAlfa1.SetActive(false);
            NumberAlfa2.SetActive(true);
        }
        else if (number2 != null)
        {
            NumberAlfa2.SetActive(false);
            NumberAlfa1.SetActive(true);

        }
            

        

        
        StartCoroutine(WaitForChangeA());
    }
    IEnumerator WaitForChangeA()
    {
        yield return new WaitForSeconds(1.0f);
        ChangeplayerA.SetActive(false);
    }
}
