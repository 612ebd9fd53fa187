using UnityEngine;

public class Misle : MonoBehaviour
{
    public GameObject explosionEffect;
    //This event damages whatever the missile hits (twice unless its health is 6), then explodes the missile.
    private void OnTriggerEnter2D(Collider2D other)
    {
        IDamageable hit;
        hit = other.GetComponent<IDamageable>();

        if (hit != null)
        {
            // The second Damage call is skipped only when Health reads 6 after the first call.
            hit.Damage();
            if(hit.Health != 6)
            {
                hit.Damage();
            }
        }
        Instantiate(explosionEffect, transform.position , transform.rotation);

        Destroy(gameObject);
    }
}
