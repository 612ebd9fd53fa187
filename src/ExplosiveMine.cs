/*
 * Any trigger contact spawns an explosion and deactivates the mine, damaging the collider first if
 * it is damageable.
 */
using UnityEngine;

public class ExplosiveMine : MonoBehaviour
{
    public GameObject explosionEffect;

    void OnTriggerEnter2D(Collider2D other)
    {
        IDamageable hit = other.GetComponent<IDamageable>();

        if (hit != null)
        {
            hit.Damage();
            // Health is read after the first hit, and a second hit lands unless it is then 6.
            if(hit.Health != 6)
            hit.Damage();
        }

        Instantiate(explosionEffect, transform.position, transform.rotation);
        this.gameObject.SetActive(false);
    }
}
