using UnityEngine;

public class Missile : MonoBehaviour
{
    private float speed = 20f;
    [SerializeField]
    private Rigidbody2D rb;
    [SerializeField]
    private GameObject _impact;

    private void Start()
    {
        // Velocity is set only at spawn: 20 along local up. The missile travels in whatever
        // direction it faced when instantiated.
        rb.velocity = transform.up * speed;
    }
    //This event damages whatever the missile hits, then spawns the impact effect and destroys the missile.
    private void OnTriggerEnter2D(Collider2D other)
    {
        IDamageable hit;
        hit = other.GetComponent<IDamageable>();

        if (hit != null)
        {
            hit.Damage();
        }
        // The impact spawns even when the collider has no IDamageable.
        Instantiate(_impact, transform.position, transform.rotation);

        Destroy(gameObject);
    }
}
