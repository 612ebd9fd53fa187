/*
 * Drives the Alfa player from the "Alfa_Fire" and "Alfa_Jump" buttons and the "Horizontal1" axis,
 * and fires whichever weapon its power-up flags select. Power-up methods switch among the laser
 * base, sniper, rocket, ice and grenade modes, each one clearing the others. Timed coroutines end
 * the shield, jump boost, special shot and ice slow. Damage counts Health down; at zero, Die
 * resets the weapons, refills Health to 6 and gives PlayerBeta a point through AddScore. Fields
 * such as _canFire, _rigid, _shield and _spawnManager come from PlayerAll.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;

public class PlayerAlfa : PlayerAll, IDamageable
{


    /// <summary>
    /// Factor applied to _speed by IceBallEffect and undone by IceEffectRoutine; 0.5 halves the
    /// speed for the slow.
    /// </summary>
    private float _speedMultiplier = 0.5f;
    [SerializeField]
    private GameObject _sniper;

  

    [SerializeField]
    private GameObject _laserbase;

   
    //Assigning values to our variables

    public GameObject PlayerA;
    public Transform Spawnpointalfa;
    public GameObject SpawnPointalfa;
    public GameObject BarLife;

    /// <summary>
    /// Shown while the ice power is armed. It is hidden again by FireLaser after the fourth ice
    /// shot, by Restarting, and by the other weapon power-ups.
    /// </summary>
    public GameObject IceWeapon;
    public GameObject IceShot;
    public GameObject handgrenadePrefab;
    public Transform firePointIce;

    /// <summary>
    /// Force added once to each grenade's Rigidbody2D along the player's transform.right, so throws
    /// follow the facing that Flip sets.
    /// </summary>
    [SerializeField]
    private float thrust_handgrenade = 550f;

    /// <summary>
    /// After any power-up call at most one of these three flags is true, because each weapon
    /// power-up clears the other two. FireLaser tests them in the order rocket, ice, grenade.
    /// </summary>
    private bool _RocketActive;
    private bool _IcePower;
    private bool _HandGrenade;


    //Prefabs with the artillery which will be activated
    public GameObject rocketGunAlfa;
   
    public GameObject _misle;
    public Transform firePointMissle;


    private int _score;

    /// <summary>
    /// Ice shots fired since the ice power was granted; FireLaser ends the power when this reaches
    /// 4.
    /// </summary>
    [SerializeField]
    private int IceShots;
    /// <summary>
    /// Grenades thrown since the grenade power was granted; the sixth throw ends the power.
    /// </summary>
    private int handbombvalue;

    public GameObject deatheffectsoundalfa;
    public GameObject soundmislealfa;


    public AudioClip _laserSoundClipalfa;
    private AudioSource _audioSource;

    public int Health { get; set; }





    /// <summary>
    /// Calls base.Init first, then sets Health to its full 6. It loads the laser clip into the
    /// AudioSource that special and plain shots play, and only logs an error when there is no
    /// AudioSource.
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
            _audioSource.clip = _laserSoundClipalfa;
        }
       
    }

    // Update is called once per frame
    public override void Update()
    {
        base.Update();

        // A shot fires only on the frame the button goes down, and only once Time.time passes
        // _canFire, which FireLaser pushes _FireRate seconds ahead.
        if (CrossPlatformInputManager.GetButtonDown("Alfa_Fire") && Time.time > _canFire)
        {
                FireLaser();
           
        }

        
        
    }

        

    //Sorts the shot being fired
    public override void FireLaser()
    {
        // The cooldown is set before any branch, so every weapon mode shares one fire rate. For
        // example, with _FireRate 0.5 at Time.time 10, the next shot is allowed after 10.5.
        _canFire = Time.time + _FireRate;

        if (_RocketActive)
        {
          
            Instantiate(_misle, firePointMissle.position, firePointMissle.rotation);
            Instantiate(soundmislealfa, transform.position, transform.rotation);

        }
        else if (_IcePower)
        {
            Instantiate(IceShot, firePointIce.position, firePointIce.rotation);

            IceShots++;
            // On the fourth shot the ice power is switched off, its weapon hidden, the count
            // zeroed and the laser base shown, so the next press fires a normal shot.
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
            // The grenade spawns unrotated at firePoint; its direction comes only from the force
            // added below.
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
            // The special prefab is chosen by the y rotation that Flip toggles between about 0 and
            // 180. Above 170 uses SpecialShotPrefab and below 170 uses SpecialShotPrefabRot. At
            // exactly 170 neither branch matches and the plain bullet fires.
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

    
   

   

   

    //Movement, the condition for jumping, and a little function for flipping while looking at another direction
    public override void Movement()
        {
            

           // Grounded means two things hold. A box the size of the capsule, cast 0.1 units down on
           // the ground layer, hits a collider, and no jump started in the last 0.1 seconds. That
           // window stops the cast, which still touches the floor just after take-off, from
           // allowing a second jump.
           bool IsGrounded()
            {
                RaycastHit2D hitData = Physics2D.BoxCast(CapsuleCollider2d.bounds.center, CapsuleCollider2d.bounds.size, 0.0f, Vector2.down, 0.1f, _groundLayer.value);
                Debug.Log(hitData.collider);
                if (hitData.collider != null && _resetJump == false)
                { return true; }
                else { return false; }
            }

            // Turns the whole transform 180 degrees about y, so firePoint and transform.right face
            // the new way as well.
            void Flip()
            {
                m_FacingRight = !m_FacingRight;

                transform.Rotate(0f, 180f, 0f);

            }



            //Control

            //Update velocity based on input



            float horizontalInput = CrossPlatformInputManager.GetAxisRaw("Horizontal1");


            // The player flips only when the input sign disagrees with the current facing; zero
            // input keeps the facing.
            if (horizontalInput > 0 && m_FacingRight == false)
            {
                Flip();
            }
            else if (horizontalInput < 0 && m_FacingRight == true)
            {
                Flip();
            }

            // Horizontal speed is set straight from the raw axis while the vertical speed is kept,
            // so gravity and jumps are not overwritten.
            _rigid.velocity = new Vector2(horizontalInput * _speed, _rigid.velocity.y);

            // The button is tested first, so IsGrounded and its cast run only on the frame of the
            // press.
            if (CrossPlatformInputManager.GetButtonDown("Alfa_Jump") && IsGrounded() == true)
            {
                if (_isJumpBoostActive == false)
                {
                    _rigid.velocity = new Vector2(_rigid.velocity.x, _jumpForce);
                }
                else
                {
                    // While the boost lasts, jump speed is _jumpForce multiplied by
                    // _jumpForceMultiplier. For example, 5 × 1.2 gives 6.
                    _rigid.velocity = new Vector2(_rigid.velocity.x, _jumpForce * _jumpForceMultiplier);
                }

                // Opens the 0.1 second window in which IsGrounded returns false.
                StartCoroutine(ResetJumpRoutine());




            }

        }




        /// <summary>
        /// An active shield cancels the whole hit. Otherwise the life bar is hidden until
        /// ResetLifeDisplay1, one Health is lost, and UpdateLives2 receives the new count. Starting
        /// from 6, the sixth hit reaches 0 and takes the death path.
        /// </summary>
        public void Damage() //If we take some damage
    {
        if (_isShieldActive == true)
        {
            return;
        }

        BarLife.SetActive(false);
        Health--; //Loose one life.

        Instantiate(deatheffectsoundalfa, transform.position, transform.rotation);

        UIManager.Instance.UpdateLives2(Health);
        if (Health < 1) // only when player dies
        {
            // With the four-player flag set, ScreenAlfa runs before Die. Die refills Health to 6
            // before ChangePosPlayeralfa is called.
            if (Static_value.Is4PlayerActive == true)
            {
                _spawnManager.ScreenAlfa();
            }

            Die();
            _spawnManager.ChangePosPlayeralfa();
        }

    }

    

    //The cases regarding the ObstacleTrigger2
    private void OnTriggerEnter2D(Collider2D other)
    {
        // While shielded, every trigger is ignored, jump pads included.
        if (_isShieldActive == true)
        {
            return;
        }


        // The two bullet tags are separate ifs. Each pushes the player with force thrust along its
        // own direction object, sets moneys to 0 and passes that 0 to OpenShop1.
        if (other.tag == "SpecialBullet2")
        {
            _rigid.AddForce(_Bulletdir.transform.right * thrust);
            moneys = 0;
            UIManager.Instance.OpenShop1(moneys);
        }
        if (other.tag == "SpecialBullet2Rot")
        {
            _rigid.AddForce(_BulletdirRot.transform.right * thrust);
            moneys = 0;
            UIManager.Instance.OpenShop1(moneys);
        }
        // Jumper pushes straight up along transform.up with _thrustjumper; Jumper1 pushes along
        // _shop's right with _thrustjumperLat.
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
    /// Health is refilled to 6 in place rather than by recreating the player. PlayerBeta gets a
    /// point through its AddScore, and SpawnPointalfa is activated.
    /// </summary>
    private void Die()
    {

        Restarting();
        #region Respawn
        Health = 6;

        playerbeta.AddScore();
        SpawnPointalfa.SetActive(true);
        #endregion
    }
    #endregion

    #region Restart
    /// <summary>
    /// Puts the player back on the base laser by clearing every weapon flag and object, hiding the
    /// coin text and zeroing moneys. IceShots and handbombvalue are left as they are; PowerIce and
    /// HandGrenade zero them when granted.
    /// </summary>
    private void Restarting()
    {
        UImanager.TextCoin2.SetActive(false);
        moneys = 0;
        _sniper.SetActive(false);//restarts the sniper
        rocketGunAlfa.SetActive(false);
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
    /// Shows the life bar again after Damage hid it.
    /// </summary>
    public void ResetLifeDisplay1()
    {

        BarLife.SetActive(true);
    }
    public void SpecialShotActive()
    {
        _isSpecialShotActive = true;
        StartCoroutine(SpecialShotRoutine());
    }
    /// <summary>
    /// The special shot lasts 5 seconds after SpecialShotActive.
    /// </summary>
    IEnumerator SpecialShotRoutine()
    {
        yield return new WaitForSeconds(5.0f);
        _isSpecialShotActive = false;
    }

    public void JumpBoostActiveAlfa()
    {
        _isJumpBoostActive = true;
        StartCoroutine(JumpBoostPowerDownRoutineAlfa());
    }

    /// <summary>
    /// The jump boost lasts 10 seconds.
    /// </summary>
    IEnumerator JumpBoostPowerDownRoutineAlfa()
    {
        yield return new WaitForSeconds(10.0f);
        _isJumpBoostActive = false;
    }

    //Shield powerup
    public void ShieldsActiveAlfa()
    {
        _isShieldActive = true;
        _shield.SetActive(true);
        // A new shield gets its full ten seconds: the earlier timer no longer ends it.
        if (_shieldRoutine != null)
            StopCoroutine(_shieldRoutine);
        _shieldRoutine = StartCoroutine(ShieldRoutineA());
    }

    /// <summary>
    /// Ends the shield after 10 seconds, unless a newer ShieldsActiveAlfa stopped this run first.
    /// </summary>
    IEnumerator ShieldRoutineA()
    {
        yield return new WaitForSeconds(10.0f);
        _isShieldActive = false;
        _shield.SetActive(false);
    }

    /// <summary>
    /// The sniper sets no flag, so while its object is shown FireLaser uses the special or plain
    /// shot branch.
    /// </summary>
    public void SniperActiveAlfa()
    {
        _laserbase.SetActive(false);
        _RocketActive = false;
        rocketGunAlfa.SetActive(false);
        _IcePower = false;
        IceWeapon.SetActive(false);
        _HandGrenade = false;
        _sniper.SetActive(true);
    }
    public void RocketActiveAlfa()
    {
        
            _laserbase.SetActive(false);
            _sniper.SetActive(false);
            _IcePower = false;
            IceWeapon.SetActive(false);
            _HandGrenade = false;
            _RocketActive = true;
            rocketGunAlfa.SetActive(true);

    }

    /// <summary>
    /// PlayerBeta.Die calls this when PlayerBeta loses its last life.
    /// </summary>
    public void AddScoreAlfa()
    {
        _score++;
        UImanager.UpdateScoreAlfa(_score);
    }

    public void PortalMagic()
    {
        // Only the position is set; the Rigidbody2D velocity stays as it was.
        transform.position = new Vector3(11.8f, 1.0f, 0);
    }

    /// <summary>
    /// Each hit multiplies _speed by 0.5, and its routine divides by 0.5 three seconds later. From
    /// 5, one hit gives 2.5 and then 5 again. Two hits within 3 seconds give 1.25, and the two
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
    /// Arms four ice shots and clears the other weapon modes.
    /// </summary>
    public void PowerIce()
    {
        _laserbase.SetActive(false);
        _RocketActive = false;
        rocketGunAlfa.SetActive(false);
        _sniper.SetActive(false);
        _HandGrenade = false;
        _IcePower = true;
        IceShots = 0; // a fresh four, whatever an earlier ice power-up left
        IceWeapon.SetActive(true);
    }

    /// <summary>
    /// Arms six grenades; this mode shows no weapon object.
    /// </summary>
    public void HandGrenade()
    {
        _laserbase.SetActive(false);
        _RocketActive = false;
        rocketGunAlfa.SetActive(false);
        _sniper.SetActive(false);
        _IcePower = false;
        IceWeapon.SetActive(false);
        _HandGrenade = true;
        handbombvalue = 0; // a fresh six, whatever an earlier grenade power-up left
    }

    /// <summary>
    /// Drops the shield at once; a running ShieldRoutineA later sets the same values again.
    /// </summary>
    public void FixShield()
    {
        _isShieldActive = false;
        _shield.SetActive(false);
    }

    #endregion

    /// <summary>
    /// Upward force used by the Jumper trigger.
    /// </summary>
    [SerializeField]
    private float _thrustjumper = 400f;

    IEnumerator ResetJumpRoutine()
    {
        _resetJump = true;
        yield return new WaitForSeconds(0.1f);
        _resetJump = false;
    }
}
