/*
 * Explodes on touching a damageable collider, damaging it, or after five seconds otherwise; both
 * paths spawn the explosion unrotated and destroy the grenade.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class HandGrenade : MonoBehaviour
{
    public GameObject _explosion;

    void Start()
    {
        StartCoroutine(RoutineHandGrenade());
    }

    void OnTriggerEnter2D(Collider2D other) {
        IDamageable hit = other.GetComponent<IDamageable>();
        // Non-damageable contacts are ignored, so the grenade keeps its fuse.
        if (hit != null) {
            Instantiate(_explosion, transform.position, Quaternion.identity);
            hit.Damage();
            Destroy(this.gameObject);
        }
    }

    IEnumerator RoutineHandGrenade()
    {
        yield return new WaitForSeconds(5.0f);
        Instantiate(_explosion, transform.position, Quaternion.identity);
        Destroy(this.gameObject);
    }
}
