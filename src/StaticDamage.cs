/*
 * Damages any player or UFO that enters its trigger and has an IDamageable, and spawns
 * impactEffect at its own position each time; the hazard itself stays.
 */
using UnityEngine;

public class StaticDamage : MonoBehaviour
{
    public GameObject impactEffect;
    private void OnTriggerEnter2D(Collider2D other)
    {
        if(other.tag == "Player" || other.tag == "Player1" || other.tag == "UfoBeta" || other.tag == "UfoAlfa" || other.tag == "UfoBetaX" || other.tag == "UfoAlfaX")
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
