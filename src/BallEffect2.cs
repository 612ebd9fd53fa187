/*
 * Projectile that moves left or right at 6 units per second. It takes its direction once, at
 * spawn, from the flip of the Dragon2-tagged dragon's sprite. On touching a damageable Player or
 * Player1 object it damages that object and destroys itself.
 */
using UnityEngine;

public class BallEffect2 : MonoBehaviour
{

    private Dragon dragon;
    private Vector3 _moveDirection;


    // Start is called before the first frame update
    void Start()
    {
        dragon = GameObject.FindGameObjectWithTag("Dragon2").GetComponent<Dragon>();

        // An unflipped dragon sends the shot left and a flipped one sends it right. The direction
        // stays fixed after Start even if the dragon turns.
        if (dragon.sprite.flipX == false) {
            _moveDirection = Vector3.left;
        }

        else if (dragon.sprite.flipX == true) {
            _moveDirection = Vector3.right;
        }
    }

    // Update is called once per frame
    void Update() {
        transform.Translate(_moveDirection * 6f * Time.deltaTime);
    }

    private void OnTriggerEnter2D(Collider2D other) {
        if (other.tag == "Player") {
            IDamageable damageable = other.GetComponent<IDamageable>();

            // The ball is destroyed only when it deals damage, so tagged colliders without
            // IDamageable let it pass.
            if (damageable != null) {
                damageable.Damage();
                Destroy(this.gameObject);
            }
        }

        if (other.tag == "Player1") {
            IDamageable damageable = other.GetComponent<IDamageable>();

            if (damageable != null) {
                damageable.Damage();
                Destroy(this.gameObject);
            }
        }
    }
}
