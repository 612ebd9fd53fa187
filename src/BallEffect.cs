/*
 * Moves a projectile sideways, away from the dragon, and hurts a player it touches. Start fixes
 * the direction once from the dragon's sprite flip, Update moves it at 6 units per second, and the
 * trigger handler damages the target and removes the ball.
 */
using UnityEngine;

public class BallEffect : MonoBehaviour
{
    Dragon dragon;

    private Vector3 _moveDirection;


    // Start is called before the first frame update
    void Start()
    {
        dragon = GameObject.FindGameObjectWithTag("Dragon").GetComponent<Dragon>();
        // The direction is read only once, at spawn, so flipping the dragon later does not turn
        // balls already in flight.
        if (dragon.sprite.flipX == false)
        {
            _moveDirection = Vector3.left;
        }
        else if (dragon.sprite.flipX == true)
        {
            _moveDirection = Vector3.right;
        }

    }

    // Update is called once per frame
    void Update()
    {
        transform.Translate(_moveDirection * 6 * Time.deltaTime, Space.Self);
    }



    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "Player")
        {
            IDamageable damageable = other.GetComponent<IDamageable>();

            if (damageable != null)
            {
                damageable.Damage();
                Destroy(this.gameObject);
            }
        }

        if (other.tag == "Player1")
        {
            IDamageable damageable = other.GetComponent<IDamageable>();
            if (damageable != null)
            {
                damageable.Damage();
                Destroy(this.gameObject);
            }
        }

    }

}
