/*
 * Picks one of three behaviours by DamageID. Kind 0 is a bolt that flies right and is spent on its
 * first contact, kind 1 starts a blinking flame, and kind 2 deals three hits per contact. Any
 * other value does nothing.
 */
using System        . Collections       ;
using System        . Collections.Generic;
using UnityEngine   ;
using UnityEngine.UI;

public class DifferentDamages : MonoBehaviour
{
    public int DamageID;
    [SerializeField]public GameObject _childFlame;
    [SerializeField]public Rigidbody2D rb;
    private float speed = 20f;
    void Start()
    {
if (DamageID == 0)
{
 // Only kind 0 gets a velocity here.
 rb.velocity = transform.right * speed;
}   
    }

    void OnTriggerEnter2D(Collider2D other)
    {
 IDamageable hit = other.GetComponent<IDamageable>();
 switch (DamageID)
 {
     default:
     break;
     case 0:
         if (hit != null)
         {
             hit.Damage();
         }
         // The bolt is destroyed even when the collider has no IDamageable, so any trigger contact
         // spends it.
         Destroy(this.gameObject);
     break;
     
     case 1:
         if (hit != null)
         {
             StopAllCoroutines(); // one flame cycle, however many contacts
             StartCoroutine(FlameRoutine());   
         }
     break;
     case 2:
      if (hit != null)
         {
             hit.Damage();
             hit.Damage();
             hit.Damage();
         }
     break;
 }
    }
 IEnumerator FlameRoutine()
    {
    // Loops until stopped, with the flame off for one second and then on for a tenth of a second.
    while (true)
    {
_childFlame.SetActive(false);
yield return new WaitForSeconds(1f);
_childFlame.SetActive(true);
        yield return new WaitForSeconds (0.1f);
    }
    }
}
