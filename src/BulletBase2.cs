/*
 * Bullet that flies along its right axis at 20, or at 40 if an object named SniperAlfa exists at
 * spawn. On any trigger contact it damages the other object if that object is damageable, and it
 * always destroys itself.
 */
using UnityEngine;

public class BulletBase2 : MonoBehaviour
{

    [SerializeField] //私有变量SerializedField无法从Unity Editor中访问 所以加一行过滤器
    private Rigidbody2D rb;
    private float speed = 20f;
    private GameObject sniper;
    // Start is called before the first frame update
    void Start()
    {
        sniper = GameObject.Find("SniperAlfa");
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
