/*
 * Drives the Beta player the same way PlayerAlfa drives Alfa, but reads the "Beta_Fire" and
 * "Beta_Jump" buttons and the "Horizontal" axis. Its power-up methods switch among the laser base,
 * sniper, rocket, ice and grenade modes. Coroutines time out the shield, jump boost, special shot
 * and ice slow. At zero Health, Die resets the weapons, refills Health to 6, deactivates PlayerB
 * and gives PlayerAlfa a point through AddScoreAlfa. The two classes score for each other this
 * way.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;

public class PlayerBeta : PlayerAll, IDamageable
{
   
    private float throwForce = 40f;

   
    /// <summary>
    /// Factor applied to _speed by IceBallEffect; IceEffectRoutine divides by it to restore the
    /// speed.
    /// </summary>
    private float _speedMultiplier = 0.5f;
    private bool _RocketActive;
    private bool _IcePower;
    private bool _HandGrenade;
    

    //Prefabs with the artillery which will be activated
    [SerializeField]
    private GameObject _sniper;

    [SerializeField]
    private GameObject _laserbase;


    [SerializeField]
    private GameObject grenadePrefab;

    [SerializeField]
    private float _thrustjumper = 400f;

    /// <summary>
    /// Force added to each thrown grenade along the player's transform.right, which Flip turns to
    /// the facing side.
    /// </summary>
    [SerializeField]
    private float thrust_handgrenade = 550f;

    /// <summary>
    /// Shown only while the rocket mode is active; Restarting and the other weapon power-ups hide
    /// it.
    /// </summary>
    [SerializeField]
    private GameObject rocketGunBeta;
    [SerializeField]
    private GameObject _misle;

    [SerializeField]
    private Transform firePointMissle;

    

    public Transform Spawnpointbeta;
    public Transform firePointIce;
    public GameObject SpawnpointBeta;
    


    public GameObject PlayerB;
    public GameObject BarLife;

    [SerializeField]
    private int _score;

    //My first attempt to add a sound when shooting :'D
    public AudioClip _laserSoundClip;
    private AudioSource _audioSource;

    public GameObject deatheffectsound;
    public GameObject soundmisle;
    public GameObject IceWeapon;
    public GameObject IceShot;
    public GameObject handgrenadePrefab;

    /// <summary>
    /// Counts ice shots since PowerIce; the fourth one ends the ice power.
    /// </summary>
    [SerializeField]
    private int IceShots;

    /// <summary>
    /// Counts grenades since HandGrenade; the sixth one ends the grenade power.
    /// </summary>
    private int handbombvalue;




    //assigning a public Health variable
    public int Health { get; set; }



    /// <summary>
    /// After base.Init, Health starts at 6, and the laser clip is put into the AudioSource played
    /// by special and plain shots.
    /// </summary>
    public override void Init()
    {
        base.Init();
        //assinging default value to Health
        Health = 6;
        _audioSource = GetComponent<AudioSource>();
        if (_audioSource == null)
        {
            Debug.LogError("audiosource null");
        }
        else
        {
            _audioSource.clip = _laserSoundClip;
        }
       
    }

   

    // Update is called once per frame
    public override void Update()
    {
        base.Update();

        // Requires the press frame and an expired cooldown; FireLaser sets the next allowed time.
        if (CrossPlatformInputManager.GetButtonDown("Beta_Fire") && Time.time > _canFire)
        {
            FireLaser();
        }
       

    }



   void FixedUpdate()
    {
    }

    
            //Sorts the shot being fired
    public override void FireLaser()
        {
        // Setting the cooldown first gives every weapon mode the same rate. For example, a shot at
        // 4.0 with _FireRate 0.25 blocks firing until after 4.25.
        _canFire = Time.time + _FireRate;

        if (_RocketActive)
        {
            
          

            Instantiate(_misle, firePointMissle.position, firePointMissle.rotation);
            Instantiate(soundmisle, transform.position, transform.rotation);

        }
        else if (_IcePower)
        {
            Instantiate(IceShot, firePointIce.position, firePointIce.rotation);

            IceShots++;
            // After four ice shots the mode ends and the laser base returns.
            if (IceShots == 4)
            {
                _IcePower = false;
                IceWeapon.SetActive(false);
                IceShots = 0;
                _laserbase.SetActive(true);

            }
        }
        else if (_HandGrenade)
        {
            // The grenade is spawned with no rotation and thrown only by the force below.
            GameObject grenade = Instantiate(handgrenadePrefab, firePoint.position, Quaternion.identity);

            Rigidbody2D body = grenade.GetComponent<Rigidbody2D>();


            body.AddForce(transform.right * thrust_handgrenade);

            handbombvalue++;
            if (handbombvalue == 6)
            {
                _HandGrenade = false;
                handbombvalue = 0;
                _laserbase.SetActive(true);
                
            }
        }
        else
        {
            // A y rotation above 170 means Flip has turned the player, so the flipped special
            // prefab is used. Below 170 uses SpecialShotPrefabRot, and exactly 170 falls through
            // to the plain bullet.
            if (_isSpecialShotActive == true && transform.eulerAngles.y > 170f)
            {
                Instantiate(SpecialShotPrefab, firePoint.position, firePoint.rotation);
                _audioSource.Play();
            }
            else if (_isSpecialShotActive == true && transform.eulerAngles.y < 170f)
            {
                Instantiate(SpecialShotPrefabRot, firePoint.position, firePoint.rotation);
                _audioSource.Play();
            }
            else
            {
                if (!_RocketActive)
                {
                   
                    Instantiate(_bulletPrefab, firePoint.position, firePoint.rotation);
                    _audioSource.Play();
                }
            }
           
        }
    }

   

    public override void Movement()
    {
        // This returns true only when a capsule-sized box cast 0.1 units down hits the ground
        // layer, and _resetJump is not set. The 0.1 second reset keeps the just-launched player
        // from jumping again.
        bool IsGrounded()
        {
            RaycastHit2D hitData = Physics2D.BoxCast(CapsuleCollider2d.bounds.center, CapsuleCollider2d.bounds.size, 0.0f, Vector2.down, 0.1f, _groundLayer.value);
            if (hitData.collider != null && _resetJump ==false) 
            { return true; } 
            else { return false; }
        }


        // The 180 degree turn about y also turns firePoint, transform.right and eulerAngles.y,
        // which FireLaser reads.
        void Flip()
        {
            m_FacingRight = !m_FacingRight;

            transform.Rotate(0f, 180f, 0f);

        }



        //Control

        //Update velocity based on input



        float horizontalInput = CrossPlatformInputManager.GetAxisRaw("Horizontal");


        // Flips only when the input points against the current facing.
        if (horizontalInput > 0 && m_FacingRight == false)
        {
            Flip();
        }
        else if (horizontalInput < 0 && m_FacingRight == true)
        {
            Flip();
        }

        // Only x is driven by input; y keeps gravity and jump speed.
        _rigid.velocity = new Vector2(horizontalInput * _speed, _rigid.velocity.y);

        // IsGrounded is tested first here, so its box cast runs every frame, not only when
        // Beta_Jump is pressed.
        if (IsGrounded() == true && CrossPlatformInputManager.GetButtonDown("Beta_Jump"))
        {
            if (_isJumpBoostActive == false)
            {
                _rigid.velocity = new Vector2(_rigid.velocity.x, _jumpForce);
            }
            else 
            {
                // Boosted jump speed is _jumpForce × _jumpForceMultiplier, for example 5 × 1.2 = 6.
                _rigid.velocity = new Vector2(_rigid.velocity.x, _jumpForce * _jumpForceMultiplier);
            }
            // Blocks IsGrounded for 0.1 seconds after the jump.
            StartCoroutine(ResetJumpRoutine());

        }

    }


    /// <summary>
    /// A shield blocks the hit completely. Otherwise the life bar is hidden, Health drops by one
    /// and UpdateLives shows it. Six hits from a full 6 reach 0.
    /// </summary>
    public void Damage() //If we take some damage
    {
        if (_isShieldActive == true)
        {
            return;
        }

        BarLife.SetActive(false);
        Health--; //Loose one life.

        Instantiate(deatheffectsound, transform.position, transform.rotation);

        UIManager.Instance.UpdateLives(Health);
        if (Health < 1) // only when player dies
        {
            // ScreenBeta runs only when four players are active and comes before Die.
            // ChangePosPlayerbeta runs after Die has refilled Health.
            if (Static_value.Is4PlayerActive == true)
            {
                _spawnManager.ScreenBeta();
            }

            Die();

            _spawnManager.ChangePosPlayerbeta();


            

        }
       
    }


    //The cases regarding the ObstacleTrigger
    private void OnTriggerEnter2D(Collider2D other)
    {
        // Any trigger, jump pads included, is ignored while the shield is up.
        if (_isShieldActive == true)
        {
            return;
        }


        // Beta reacts to the tags without the 2. Each bullet tag pushes the player with thrust
        // along its direction object, zeroes moneys and passes 0 to OpenShop.
        if (other.tag == "SpecialBullet")
        {
            _rigid.AddForce(_Bulletdir.transform.right * thrust);
            moneys = 0;
            UIManager.Instance.OpenShop(moneys);
        }
        if (other.tag == "SpecialBulletRot")
        {
            _rigid.AddForce(_BulletdirRot.transform.right * thrust);
            moneys = 0;
            UIManager.Instance.OpenShop(moneys);
        }
        // Jumper lifts along transform.up; Jumper1 pushes sideways along _shop's right.
        if (other.tag == "Jumper")
        {
            _rigid.AddForce(transform.up * _thrustjumper);
        }
        else if (other.tag == "Jumper1")
        {
            _rigid.AddForce(_shop.transform.right * _thrustjumperLat);
        }



    }



    #region Die Lock

    /// <summary>
    /// After Restarting, Health goes back to 6. PlayerB is then deactivated, PlayerAlfa scores
    /// through AddScoreAlfa, and SpawnpointBeta is activated.
    /// </summary>
    private void Die()
    {
       

        Restarting();

        #region Respawn
        Health = 6;

        // Unlike Alfa's Die, this hides the Beta player object.
        PlayerB.SetActive(false);
        playeralfa.AddScoreAlfa();
        SpawnpointBeta.SetActive(true);
        #endregion
    }
    #endregion

    #region Restart
    /// <summary>
    /// Returns to the base laser. It clears all weapon flags and objects, hides the coin text and
    /// zeroes moneys, but leaves the ice and grenade counters for PowerIce and HandGrenade to
    /// reset.
    /// </summary>
    private void Restarting()
    {
        UImanager.TextCoin.SetActive(false);
        moneys = 0;
        _sniper.SetActive(false); //restarts the sniper
        rocketGunBeta.SetActive(false);
        _RocketActive = false;
        _isSpecialShotActive = false;
        _IcePower = false;
        IceWeapon.SetActive(false);
        _HandGrenade = false;
        _laserbase.SetActive(true);
    }
    #endregion

    #region Powerups

    /// <summary>
    /// PlayerAlfa.Die calls this when Alfa loses its last life.
    /// </summary>
    public void AddScore()
    {
        _score++;
        UImanager.UpdateScore(_score);
    }

    /// <summary>
    /// Shows the life bar that Damage hid.
    /// </summary>
    public void ResetLifeDisplay()
    {

        BarLife.SetActive(true);
    }

    //Shield Powerup
    public void ShieldsActiveBeta()
    {
        _isShieldActive = true;
        _shield.SetActive(true);
        // A new shield gets its full ten seconds: the earlier timer no longer ends it.
        if (_shieldRoutine != null)
            StopCoroutine(_shieldRoutine);
        _shieldRoutine = StartCoroutine(ShieldRoutineB());
    }

    /// <summary>
    /// Runs 10 seconds, unless a newer ShieldsActiveBeta stops it first and starts its own.
    /// </summary>
    IEnumerator ShieldRoutineB()
    {
        yield return new WaitForSeconds(10.0f);
        _isShieldActive = false;
        _shield.SetActive(false);
    }

    public void SpecialShotActiveB()
    {
        _isSpecialShotActive = true;
        StartCoroutine(SpecialShotRoutineB());
    }
    /// <summary>
    /// The special shot lasts 5 seconds.
    /// </summary>
    IEnumerator SpecialShotRoutineB()
    {
        yield return new WaitForSeconds(5.0f);
        _isSpecialShotActive = false;
    }

    public void JumpBoostActiveBeta()
    {
        _isJumpBoostActive = true;
        StartCoroutine(JumpBoostPowerDownRoutineBeta());
    }

    /// <summary>
    /// The jump boost lasts 10 seconds.
    /// </summary>
    IEnumerator JumpBoostPowerDownRoutineBeta()
    {
        yield return new WaitForSeconds(10.0f);
        _isJumpBoostActive = false;
    }



    /// <summary>
    /// The sniper sets no flag, so FireLaser falls through to the special or plain shot.
    /// </summary>
    public void SniperActiveBeta()
    {
   
        _laserbase.SetActive(false);
        _RocketActive = false;
        rocketGunBeta.SetActive(false);
        _IcePower = false;
        IceWeapon.SetActive(false);
        _HandGrenade = false;
        _sniper.SetActive(true);
    }
    /// <summary>
    /// Clears ice, grenade and the other weapon objects, then arms the rocket, which FireLaser
    /// checks first.
    /// </summary>
    public void RocketActiveBeta()
    {
        
            _IcePower = false;
            IceWeapon.SetActive(false);
            _laserbase.SetActive(false);
            _sniper.SetActive(false);
            _HandGrenade = false;

            rocketGunBeta.SetActive(true);
            _RocketActive = true;
    }

    /// <summary>
    /// Moves the player to 11.8, 1, 0; velocity is untouched.
    /// </summary>
    public void PortalMagic()
    {
        transform.position = new Vector3(11.8f, 1.0f, 0);
    }

    public void PowerIce()
    {
        _laserbase.SetActive(false);
        _RocketActive = false;
        rocketGunBeta.SetActive(false);
        _sniper.SetActive(false);
        _HandGrenade = false;
        _IcePower = true;
        IceShots = 0; // a fresh four, whatever an earlier ice power-up left
        IceWeapon.SetActive(true);
    }

    /// <summary>
    /// Halves _speed for 3 seconds, for example 5 to 2.5. Two overlapping hits give 1.25, and both
    /// restores bring it back to 5.
    /// </summary>
    public void IceBallEffect()
    {
        _speed *= _speedMultiplier;

        StartCoroutine(IceEffectRoutine());

    }

    IEnumerator IceEffectRoutine()
    {

        yield return new WaitForSeconds(3.0f);

        _speed /= _speedMultiplier;


    }

    /// <summary>
    /// Arms six grenade throws; no weapon object is shown for this mode.
    /// </summary>
    public void HandGrenade()
    {
        _laserbase.SetActive(false);
        _RocketActive = false;
        rocketGunBeta.SetActive(false);
        _sniper.SetActive(false);
        _IcePower = false;
        IceWeapon.SetActive(false);
        _HandGrenade = true;
        handbombvalue = 0; // a fresh six, whatever an earlier grenade power-up left
    }

    /// <summary>
    /// Drops the shield now; a running ShieldRoutineB later writes the same values.
    /// </summary>
    public void FixShield()
    {
        _isShieldActive = false;
        _shield.SetActive(false);
    }

    #endregion


    /// <summary>
    /// Keeps IsGrounded false for 0.1 seconds after each jump.
    /// </summary>
    IEnumerator ResetJumpRoutine()
    {
        _resetJump = true;
        yield return new WaitForSeconds(0.1f);
        _resetJump = false;
    }
}
