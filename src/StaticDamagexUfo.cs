/*
 * Hurts only objects tagged UfoBeta or UfoAlfa and spawns impactEffect at its own position for
 * each hit; players and the X UFOs are ignored.
 */
using UnityEngine;

public class StaticDamagexUfo : MonoBehaviour
{
    public GameObject impactEffect;
    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "UfoBeta")
        {
            IDamageable damageable = other.GetComponent<IDamageable>();

            // Without an IDamageable the contact is ignored and no effect is spawned.
            if (damageable != null)
            {
                Instantiate(impactEffect, this.transform.position, this.transform.rotation);
                damageable.Damage();

            }
        }

        if (other.tag == "UfoAlfa")
        {
            IDamageable damageable = other.GetComponent<IDamageable>();

            if (damageable != null)
            {
                Instantiate(impactEffect, this.transform.position, this.transform.rotation);
                damageable.Damage();

            }
        }
    }
}
