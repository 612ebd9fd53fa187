/*
 * Bullet that flies along its right axis at 20, or at 40 if an object named SniperBeta exists when
 * it spawns. On any trigger contact it damages the other object if that object is damageable, and
 * it is destroyed either way.
 */
using UnityEngine;

public class BulletBase : MonoBehaviour
{

    public Rigidbody2D rb;
    private float speed = 20f;
    private GameObject sniper;
    // Start is called before the first frame update
    void Start()
    {
        sniper = GameObject.Find("SniperBeta");
        if (sniper != null) {
            speed = 40.0f;
        }

        rb.velocity = transform.right * speed;

    }

    private void OnTriggerEnter2D(Collider2D other) {
        IDamageable damageable = other.GetComponent<IDamageable>();
        if (damageable != null) {
            damageable.Damage();
        }
        Destroy(this.gameObject);
    }
}
