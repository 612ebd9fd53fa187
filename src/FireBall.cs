/*
 * Launches the ball along its local right at 20 units per second. It is destroyed on its first
 * trigger contact or after six seconds, and any damageable target it touches is damaged first.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class FireBall : MonoBehaviour
{
    [SerializeField]
    private Rigidbody2D rb;
    private float speed = 20f;

    void Start()
    {
        rb.velocity = transform.right * speed;
        StartCoroutine(LifeRoutine());
    }

    void OnTriggerEnter2D (Collider2D other) {
        IDamageable hit = other.GetComponent<IDamageable>();

        if (hit != null)
        {
            hit.Damage();
        }
        Destroy(this.gameObject);
    }

    IEnumerator LifeRoutine() {
        yield return new WaitForSeconds(6.0f);
        Destroy(this.gameObject);
    }
}
