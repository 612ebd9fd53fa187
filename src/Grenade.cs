/*
 * Grenade that explodes after a 15 second fuse, on its first damage, or on touching a tagged
 * player or ship. The target is damaged by looking up its fixed scene name, and every explosion
 * spawns the effect and destroys the grenade.
 */
using UnityEngine;

public class Grenade : MonoBehaviour, IDamageable
{
    public GameObject explosionEffect;
    private float countdown;
    private float delay = 15;
    /// <summary>
    /// Set once the fuse fires so the countdown check cannot trigger Explode twice.
    /// </summary>
    private bool HasExploded;

    private PlayerBeta playerbeta;
    private PlayerAlfa playeralfa;
    private SpaceShip spaceship;
    private SpaceShipAlfa spaceshipalfa;

    public int Health { get; set; }

    void Start()
    {
        countdown = delay;
        // One health point means the first Damage call reaches zero and explodes; later calls push
        // it negative without a second explosion.
        Health = 1;
    }

    void Update()
    {
        countdown -= Time.deltaTime;

        if (countdown <= 0 && !HasExploded)
        {
            Explode();
            HasExploded = true;
        }
    }

    void Explode()
    {
        Instantiate(explosionEffect, transform.position, transform.rotation);
        Destroy(this.gameObject);
    }

    public void Damage()
    {
        Health -= 1;

        if (Health == 0)
        {
            Explode();
        }
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        // Tags map to fixed object names: Player to PlayerBeta, Player1 to PlayerAlfa, UfoBeta to
        // "1", UfoAlfa to "2". The damaged component is on that named object, not necessarily the
        // collider touched, and any other tag is ignored.
        if (other.tag == "Player")
        {
            playerbeta = GameObject.Find("PlayerBeta").GetComponent<PlayerBeta>();
            playerbeta.Damage();
            Instantiate(explosionEffect, transform.position, transform.rotation);
            Destroy(this.gameObject);
        }
        else if (other.tag == "Player1")
        {
            playeralfa = GameObject.Find("PlayerAlfa").GetComponent<PlayerAlfa>();
            playeralfa.Damage();
            Instantiate(explosionEffect, transform.position, transform.rotation);
            Destroy(this.gameObject);
        }
        else if (other.tag == "UfoBeta")
        {
            spaceship = GameObject.Find("1").GetComponent<SpaceShip>();
            spaceship.Damage();
            Instantiate(explosionEffect, transform.position, transform.rotation);
            Destroy(this.gameObject);
        }
        else if (other.tag == "UfoAlfa")
        {
            spaceshipalfa = GameObject.Find("2").GetComponent<SpaceShipAlfa>();
            spaceshipalfa.Damage();
            Instantiate(explosionEffect, transform.position, transform.rotation);
            Destroy(this.gameObject);
        }
    }
}
