/*
 * Short-lived damageable object that starts with 3 health and blinks its damage line on a
 * 0.2-second cycle. It destroys itself after 7 seconds, or when Damage drops its health below 1.
 */
using System.Collections;
using UnityEngine;

public class AtomBall : MonoBehaviour, IDamageable
{
    public int Health { get; set; }

    public GameObject damageline;

    private void Start() {
        StartCoroutine(DamagelineRoutine());
        StartCoroutine(LifeRoutine());
        Health = 3;
    }

    IEnumerator DamagelineRoutine() {
        while (true) {
            damageline.SetActive(false);
            yield return new WaitForSeconds(0.2f);
            damageline.SetActive(true);
            yield return new WaitForSeconds(0.2f);

        }
    }

    IEnumerator LifeRoutine() {
        yield return new WaitForSeconds(7f);
        Destroy(this.gameObject);
    }

    public void Damage() {

        Health--;

        // The < 1 test catches any value at or below zero.
        if (Health < 1) {
            Destroy(this.gameObject);
        }
    }
}
