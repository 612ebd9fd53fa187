/*
 * Base class for enemies that patrol between pointA and pointB and stop to fight when a player is
 * near. Start calls the virtual Init, which caches the animator, the sprite and both players.
 * Update then calls Movement each frame unless the animator is idle outside combat. Movement faces
 * the target and moves unless hit, then backs out if either player has no health. Otherwise it
 * picks the player closer in height and enters combat when that player is within 4 units on both
 * axes.
 */
using UnityEngine;

public abstract class Enemy : MonoBehaviour
{
    [SerializeField]
    protected int health;
    [SerializeField]
    protected int speed;
    [SerializeField]
    protected int gems;
    [SerializeField]
    protected Transform pointA;
    [SerializeField]
    protected Transform pointB;
    protected Vector3 currentTarget;
    protected Animator anim;
    public SpriteRenderer sprite;
    protected bool isHit;
    protected PlayerAlfa playeralfa;
    protected PlayerBeta playerbeta;
    public GameObject[] gos;
    public GameObject[] gost;
    [SerializeField]
    protected GameObject deathEffect;
    public GameObject moneyPrefab;

    public virtual void Init() {
        anim = GetComponentInChildren<Animator>();
        sprite = GetComponentInChildren<SpriteRenderer>();
        // Init needs one object tagged Player1 with a PlayerAlfa component and one tagged Player
        // with a PlayerBeta component. If either tag finds nothing, GetComponent is called on null
        // and throws.
        playeralfa = GameObject.FindGameObjectWithTag("Player1").GetComponent<PlayerAlfa>();
        playerbeta = GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerBeta>();
        // These arrays hold every object with each tag, but Movement reads only element 0 of each.
        gos = GameObject.FindGameObjectsWithTag("Player");
        gost = GameObject.FindGameObjectsWithTag("Player1");
    }

    void Start() {
        Init();
    }

    // Update is called once per frame
    public virtual void Update() {
        // While the animator is in Idle outside combat, Movement is skipped entirely, so the enemy
        // neither moves nor checks the players.
        if (anim.GetCurrentAnimatorStateInfo(0).IsName("Idle") && !anim.GetBool("InCombat")) {
            return;
        }
        else {
            Movement();
        }
    }


    public virtual void Movement() {

        // Facing follows the patrol target: heading for pointA flips the sprite.
        if (currentTarget == pointA.position) {
            sprite.flipX = true;
        }
        else {
            sprite.flipX = false;
        }


        // MoveTowards lands exactly on the target once it is within one step, so this equality
        // test is met on arrival and swaps the target to the other point.
        if (transform.position == pointA.position) {
            currentTarget = pointB.position;
            anim.SetTrigger("Idle");
        }
        else if (transform.position == pointB.position) {
            currentTarget = pointA.position;
            anim.SetTrigger("Idle");
        }


        // isHit freezes patrol movement while fighting or after taking damage.
        if (!isHit) {
            transform.position = Vector3.MoveTowards(transform.position, currentTarget, speed * Time.deltaTime);
        }

        // If either player is dead, combat state is cleared and the distance checks below are
        // skipped, so the enemy only patrols.
        if (playerbeta.Health < 1) {
            anim.SetBool("InCombat", false);
            isHit = false;
            return;
        }

        if (playeralfa.Health < 1) {
            anim.SetBool("InCombat", false);
            isHit = false;
            return;
        }

        // distanceP2 is measured to the first Player1 object and distanceP1 to the first Player
        // object.
        Vector3 distanceP2 = gost[0].transform.localPosition - transform.localPosition;
        Vector3 distanceP1 = gos[0].transform.localPosition - transform.localPosition;


        void CheckCombatP1() {
            // This is a box test rather than a circle: the player counts as near only when both
            // the x and y offsets are within ±4. Example: dx 3 and dy -4 is near, but dx 4.1 is
            // not.
            if (distanceP1.x > 4f || distanceP1.x < -4f || distanceP1.y > 4f || distanceP1.y < -4f) {
                isHit = false;
                anim.SetBool("InCombat", false);
                return;
            }
            anim.SetTrigger("Idle");
            isHit = true;
            anim.SetBool("InCombat", true);
        }


        void CheckCombatP2() {
            if (distanceP2.x > 4f || distanceP2.x < -4f || distanceP2.y > 4f || distanceP2.y < -4f) {
                isHit = false;
                anim.SetBool("InCombat", false);
                return;
            }
            anim.SetTrigger("Idle");
            isHit = true;
            anim.SetBool("InCombat", true);
        }
        // In combat, the enemy faces the player who is closer in height: flipX is true when that
        // player is to the right (positive x) and false when to the left.
        if (distanceP1.x > 0 && distanceP1.y * distanceP1.y < distanceP2.y * distanceP2.y && anim.GetBool("InCombat")) {
            sprite.flipX = true;
        }
        else if (distanceP1.x < 0 && distanceP1.y * distanceP1.y < distanceP2.y * distanceP2.y && anim.GetBool("InCombat")) {
            sprite.flipX = false;
        }

        if (distanceP2.x > 0 && distanceP1.y * distanceP1.y > distanceP2.y * distanceP2.y && anim.GetBool("InCombat")) {
            sprite.flipX = true;
        }
        else if (distanceP2.x < 0 && distanceP1.y * distanceP1.y > distanceP2.y * distanceP2.y && anim.GetBool("InCombat")) {
            sprite.flipX = false;
        }


        // Only the player closer in height is checked. Equal squared y offsets check neither
        // player and leave isHit and InCombat as they were. Example: P1 dy 1 and P2 dy 3 give 1 <
        // 9, so P1 is checked.
        if (distanceP1.y * distanceP1.y > distanceP2.y * distanceP2.y) {
            CheckCombatP2();
        }
        else if (distanceP1.y * distanceP1.y < distanceP2.y * distanceP2.y) {
            CheckCombatP1();
        }
    }
}
