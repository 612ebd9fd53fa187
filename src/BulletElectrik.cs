/*
 * Electric bullet that flies along its right axis at 20, or at 40 if SniperBeta exists at spawn.
 * On any trigger contact it damages a damageable target, then spawns its impact effect at its own
 * position and rotation and destroys itself.
 */
using UnityEngine;

public class BulletElectrik : MonoBehaviour
{
    public Rigidbody2D rb;
    private float speed = 20f;
    [SerializeField]
    private GameObject _impact;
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

        // The impact spawns on every contact, whether or not the target was damageable.
        Instantiate(_impact, transform.position, transform.rotation);
        Destroy(this.gameObject);
    }
}
