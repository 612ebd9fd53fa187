/*
 * Drives a ship steered by the Horizontal1 and Vertical1 axes, pushing its Rigidbody2D and turning
 * it to face the input. Two fire buttons spawn ice shots and force-launched bombs. Each button
 * hides after its fourth shot and returns eight seconds later. After six Damage calls it hands
 * play back to playerbeta and the normal joystick at its own position, then switches itself off.
 * Ice hits halve its speed for three seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;

public class ShipXAlfa : MonoBehaviour, IDamageable
{
    public float speed;
    private bool m_FacingRight = true;
    public float _FireRate = 0.1f;
    public GameObject bomb;
    public GameObject Elektrikbutton;
    public GameObject IceButton;
    public GameObject Iceshot;
    public GameObject playerbeta;
    public GameObject joystickNormal;
    public GameObject joystickXUfo;
    public Transform[] spawnposition;
    public float thrust = 10f; 
    private int BombShot;
    private int IceShots;
    private float _canFire = -1f;
    private float speedMultiplier = 0.5f;
    public int Health {get; set;}
    private Rigidbody2D rb2d;
    // Start is called before the first frame update
    void Start()
    {
        rb2d = GetComponent<Rigidbody2D>();
        Health = 6;
    }

    // Update is called once per frame
    void Update()
    {
        if(CrossPlatformInputManager.GetButtonDown("UfoAlfaX_Fire"))
        {
            // The fourth press hides the button; NoIceRoutine zeroes the counter before its first
            // yield, so counting restarts at once, not after the wait.
            IceShots += 1;
            Instantiate(Iceshot,spawnposition[0].position,spawnposition[0].rotation);
            if (IceShots == 4)
            {
                IceButton.SetActive(false);
                StartCoroutine(NoIceRoutine());
            }
        }
        if(CrossPlatformInputManager.GetButtonDown("UfoAlfaBombX_Fire"))
            {
                BombShot += 1;
                GameObject newbomb = Instantiate(bomb,spawnposition[1].position,spawnposition[1].rotation);
                Rigidbody2D body = newbomb.GetComponent<Rigidbody2D>();
                // transform.right follows the 180-degree flip, so bombs fly the way the ship
                // faces.
                body.AddForce(transform.right*thrust);

                if (BombShot == 4)
                {
                    Elektrikbutton.SetActive(false);
                    StartCoroutine(BombButtonRoutine());
                }
            }
    }

    IEnumerator BombButtonRoutine()
    {
        BombShot = 0;
        yield return new WaitForSeconds(8.0f);
        Elektrikbutton.SetActive(true);
    }

    IEnumerator NoIceRoutine()
    {
        IceShots = 0;
        yield return new WaitForSeconds(8.0f);
        IceButton.SetActive(true);
    }

    void FixedUpdate()
    {
        void Flip()
        {
            m_FacingRight = !m_FacingRight;
            transform.Rotate(0f,180f,0f);
        }
        float horizontal = CrossPlatformInputManager.GetAxisRaw("Horizontal1");

        // Zero input keeps the current facing; only input that opposes it rotates the ship.
        if (horizontal > 0 && !m_FacingRight)
        {
            Flip();
        }else if(horizontal < 0 && m_FacingRight)
        {
            Flip();
        }
        float vertical = CrossPlatformInputManager.GetAxisRaw("Vertical1");
        Vector2 direction = new Vector2(horizontal,vertical);
        // Force is added every physics step, so speed sets the acceleration rather than a fixed
        // velocity.
        rb2d.AddForce(direction*speed);
    }
    
    public void Damage()
    {
        Health -=1;
        if (Health < 1)
        {
            Elektrikbutton.SetActive(false);
            joystickXUfo.SetActive(false);
            IceButton.SetActive(false);
            playerbeta.SetActive(true);
            joystickNormal.SetActive(true);
            playerbeta.transform.position = transform.position;
            // Speed and Health are reset here because Start does not run again when this object is
            // reactivated.
            speed = 8f;
            Health = 6;
            gameObject.SetActive(false);
        }

    }


      public void IceBallEffect()
    {
        // With the 0.5 multiplier, speed 8 drops to 4 and the routine restores 8; two overlapping
        // hits go 8, 4, 2, then back through 4 to 8.
        speed *= speedMultiplier;
        StartCoroutine(IceEffectRoutine());

    }

    IEnumerator IceEffectRoutine()
    {
        yield return new WaitForSeconds(3);
        speed /= speedMultiplier;
    }
}
