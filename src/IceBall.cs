/*
 * Ice ball fired along its local up at 20 units per second that lives seven seconds. On touching a
 * tagged player or ship it applies that target's ice effect, then damage, then destroys itself.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class IceBall : MonoBehaviour
{
    [SerializeField]
    private Rigidbody2D rb;

    private PlayerAlfa playeralfa;
    private PlayerBeta playerbeta;
    private SpaceShip spaceship;
    private SpaceShipAlfa spaceshipalfa;
    private ShipXBeta xbeta;
    private ShipXAlfa xalfa;

    private float speed = 20f;

    void Start()
    {
        StartCoroutine(LifeOfBall());
        rb.velocity = transform.up * speed;
    }

    void OnTriggerEnter2D(Collider2D other) {
        // Each tag maps to a fixed scene name (PlayerBeta, PlayerAlfa, "1", "2", SpaceShipXBeta,
        // SpaceShipXAlfa), and the component found there is hit, not the collider itself; any
        // other contact leaves the ball flying.
        if (other.tag == "Player") {
            playerbeta = GameObject.Find("PlayerBeta").GetComponent<PlayerBeta>();
            playerbeta.IceBallEffect();
            playerbeta.Damage();
            Destroy(this.gameObject);
        }
        else if (other.tag == "Player1") {
            playeralfa = GameObject.Find("PlayerAlfa").GetComponent<PlayerAlfa>();
            playeralfa.IceBallEffect();
            playeralfa.Damage();
            Destroy(this.gameObject);
        }
        else if (other.tag == "UfoBeta"){
            spaceship = GameObject.Find("1").GetComponent<SpaceShip>();
            spaceship.IceBallEffect();
            spaceship.Damage();
            Destroy(this.gameObject);
        }
        else if (other.tag == "UfoAlfa"){
            spaceshipalfa = GameObject.Find("2").GetComponent<SpaceShipAlfa>();
            spaceshipalfa.IceBallEffect();
            spaceshipalfa.Damage();
            Destroy(this.gameObject);
        }
        else if (other.tag == "UfoBetaX"){
            xbeta = GameObject.Find("SpaceShipXBeta").GetComponent<ShipXBeta>();
            xbeta.IceBallEffect();
            xbeta.Damage();
            Destroy(this.gameObject);
        }
        else if (other.tag == "UfoAlfaX"){
            xalfa = GameObject.Find("SpaceShipXAlfa").GetComponent<ShipXAlfa>();
            xalfa.IceBallEffect();
            xalfa.Damage();
            Destroy(this.gameObject);
        }
    }

    /// <summary>
    /// Removes an unused ball seven seconds after Start; a hit destroys it earlier, which ends this
    /// coroutine with the object.
    /// </summary>
    IEnumerator LifeOfBall()
    {
        yield return new WaitForSeconds(7.0f);
        Destroy(this.gameObject);
    }
}
