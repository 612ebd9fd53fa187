/*
 * Runs a cannon ball's life. It explodes on its own after six seconds, or earlier when it touches
 * anything damageable, which then takes one or two hits.
 */
using System        . Collections       ;
using System        . Collections.Generic;
using UnityEngine   ;
using UnityEngine.UI;

public class CannonBall : MonoBehaviour
{
    [SerializeField] public GameObject explosionEffect;
    void Start()
    {
        StartCoroutine(LifeCannonBall());
    }

    IEnumerator LifeCannonBall()
    {
        yield return new WaitForSeconds(6f);
        Instantiate(explosionEffect, transform.position, transform.rotation);
        Destroy(this.gameObject);
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        IDamageable hit = other.GetComponent<IDamageable>();
        if (hit != null)
        {
                hit.Damage();
                // The second hit is skipped only when health lands on exactly 6 after the first: 7
                // drops to 6 and stops, while 5 drops to 4 and then 3.
                if (hit.Health != 6)
                {
                  hit.Damage();
                }
                Instantiate(explosionEffect, transform.position, transform.rotation);
                Destroy(this.gameObject);
        }
    }
}
