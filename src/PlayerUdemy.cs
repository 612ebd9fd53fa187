/*
 * Runs a simpler, self-contained player on MonoBehaviour. Each frame it shoots on "Beta_Fire" and
 * moves on the "Horizontal" axis, flipping to face the input. It jumps on "Beta_Jump" when a
 * downward box cast finds ground. Damage only logs, so Health never changes here.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;

public class PlayerUdemy : MonoBehaviour, IDamageable
{
    public int moneys;

    [SerializeField]
    private float _jumpForce = 5f;
    [SerializeField]
    private float _speed = 5f;


    private Rigidbody2D _rigid;



    private bool m_FacingRight = true;
    private bool _resetJump;
    private CapsuleCollider2D CapsuleCollider2d;

    public int Health { get; set; }

    private SpriteRenderer _playersprite;

    public Transform firePoint;

    public GameObject bulletPrefab;

    // Start is called before the first frame update
    void Start()
    {
        _rigid = GetComponent<Rigidbody2D>();
        CapsuleCollider2d = transform.GetComponent<CapsuleCollider2D>();
    }

    // Update is called once per frame
    void Update()
    {
        Movement();
        

    }

    private void Movement()
    {
        bool IsGrounded()
        {
            // The mask 1 << 12 selects layer 12 only. The 0.1 second _resetJump window keeps a
            // press just after take-off from counting as grounded.
            RaycastHit2D hitData = Physics2D.BoxCast(CapsuleCollider2d.bounds.center, CapsuleCollider2d.bounds.size, 0.0f, Vector2.down, 0.1f, 1 << 12);
            Debug.Log(hitData.collider);
            if (hitData.collider != null && _resetJump == false)
            { return true; }
            else { return false; }
        }




        void Flip()
        {
            m_FacingRight = !m_FacingRight;

            transform.Rotate(0f, 180f, 0f);

        }

        // Shoot has no cooldown, so every press spawns a bullet at firePoint.
        void Shoot()
        {


            Instantiate(bulletPrefab, firePoint.position, firePoint.rotation);
        }




        //Control

        //Update velocity based on input
        if (CrossPlatformInputManager.GetButtonDown("Beta_Fire"))
        {
            Shoot();
        }


        float horizontalInput = CrossPlatformInputManager.GetAxisRaw("Horizontal");
       


        if (horizontalInput > 0 && m_FacingRight == false)
        {
            Flip();
        }
        else if (horizontalInput < 0 && m_FacingRight == true)
        {
            Flip();
        }

        _rigid.velocity = new Vector2(horizontalInput * _speed, _rigid.velocity.y);

        // The button is tested before IsGrounded, so the cast runs only on the frame of the press.
        if (CrossPlatformInputManager.GetButtonDown("Beta_Jump") && IsGrounded() == true)
        {
            

            Debug.Log("Jump");
            _rigid.velocity = new Vector2(_rigid.velocity.x, _jumpForce);
            StartCoroutine(ResetJumpRoutine());
        }
    }

    /// <summary>
    /// Sets _resetJump for 0.1 seconds after each jump, the window IsGrounded checks.
    /// </summary>
    IEnumerator ResetJumpRoutine()
    {
        _resetJump = true;
        yield return new WaitForSeconds(0.1f);
        _resetJump = false;
    }

    /// <summary>
    /// Satisfies IDamageable without changing Health.
    /// </summary>
    public void Damage()
    {
        Debug.Log("Player::Damage()");
    }
}
