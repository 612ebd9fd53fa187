/*
 * Base component for the player characters: Start runs the overridable Init to cache scene
 * references, and each frame Update calls Movement, which is empty here, as FireLaser is, and is
 * left to subclasses. The fields hold shared tuning values and those cached references, and moneys
 * is a plain counter raised by both gem methods.
 */
using UnityEngine;

public abstract class PlayerAll : MonoBehaviour
{
    [SerializeField]
    protected float _jumpForce = 5.0f;
    protected float _jumpForceMultiplier = 1.2f;


    [SerializeField]
    protected float thrust = 30f;

    [SerializeField]
    protected GameObject SpecialShotPrefabRot, _BulletdirRot;


    public int moneys;

    protected Rigidbody2D _rigid;
    [SerializeField]
    protected GameObject _Bulletdir;

    protected bool _resetJump;

    [SerializeField]
    protected float _speed = 5f;


    protected CapsuleCollider2D CapsuleCollider2d;


    protected SpriteRenderer _playersprite;

    protected bool m_FacingRight = true;



    [SerializeField]
    protected Transform firePoint;
    [SerializeField]
    protected GameObject _bulletPrefab;
    [SerializeField]
    protected float _FireRate = 0.3f;
    protected float _canFire = -1f;
    [SerializeField]
    protected LayerMask _groundLayer;

    [SerializeField]
    protected float _thrustjumperLat = 400f;


    protected bool _isShieldActive;
    protected Coroutine _shieldRoutine;
    [SerializeField]
    protected bool _isSpecialShotActive = false;
    protected bool _isJumpBoostActive;

    [SerializeField]
    protected GameObject SpecialShotPrefab;

    [SerializeField]
    protected GameObject _shield;

    protected UIManager UImanager;
    protected SpawnManager _spawnManager;

    protected PlayerBeta playerbeta;
    protected PlayerAlfa playeralfa;


    protected Transform _shop;

    /// <summary>
    /// Objects are found by exact name, so if the scene lacks Canvas, Spawn_Manager, PlayerBeta,
    /// PlayerAlfa or shop, or one of them is inactive, GetComponent runs on a null result and
    /// throws.
    /// </summary>
    public virtual void Init()
    {
        
        _rigid = GetComponent<Rigidbody2D>();
        CapsuleCollider2d = transform.GetComponent<CapsuleCollider2D>();
        UImanager = GameObject.Find("Canvas").GetComponent<UIManager>();
        _spawnManager = GameObject.Find("Spawn_Manager").GetComponent<SpawnManager>();
        playerbeta = GameObject.Find("PlayerBeta").GetComponent<PlayerBeta>();
        playeralfa = GameObject.Find("PlayerAlfa").GetComponent<PlayerAlfa>();
        _shop = GameObject.Find("shop").GetComponent<Transform>();
    }


    void Start()
    {
        Init();
    }

    // Update is called once per frame
    public virtual void Update()
    {
        Movement();
    }

    public virtual void FireLaser()
    {
       
    }

    public virtual void Movement()
    {
       
    }




    public void AddGems(int amount)
    {
        // There is no bounds check, so a negative amount lowers moneys.
        moneys += amount;

    }

    /// <summary>
    /// Adds to the same moneys counter as AddGems and gives the same result.
    /// </summary>
    public void AddGemsB(int amount)
    {
        moneys += amount;

    }








}
