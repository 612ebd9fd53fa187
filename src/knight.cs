/*
 * Knight enemy that copies its starting Health from the inherited health field. On each movement
 * step it keeps exactly one of its two hitboxes active to match the sprite's facing. When a Damage
 * call brings Health to 0, it spawns a death effect and a money drop that carries its gems value.
 */
using UnityEngine;

public class knight : Enemy, IDamageable
{

    public GameObject Hitbox1, Hitbox2;

    public int Health { get; set; }

    public override void Init() {
        base.Init();
        Health = health;
    }
    public override void Movement() {
        base.Movement();
        // Hitbox1 is active while the sprite is unflipped and Hitbox2 while it is flipped.
        if (!sprite.flipX) {
            Hitbox1.SetActive(true);
        }
        else {
            Hitbox1.SetActive(false);
        }
        if (sprite.flipX) {
            Hitbox2.SetActive(true);
        }
        else {
            Hitbox2.SetActive(false);
        }
    }

    public void Damage() {
        Debug.Log("Damage()");
        Health--;
        anim.SetTrigger("Hit");
        // Any hit puts the knight into combat and freezes its patrol movement through isHit.
        isHit = true;
        anim.SetBool("InCombat", true);

        // Only the hit that reaches 0 kills, so a second hit in the same call drops nothing more.
        if (Health == 0) {
            // Destroy takes effect at the end of the frame, so transform is still valid for
            // placing the drop below.
            DieKnight();
            // Only the knight's x is kept; the drop and the death effect use the fixed heights
            // -5.94 and -6.5.
            Vector3 moneyorigin = new Vector3(transform.position.x, -5.94f, 0);
            GameObject money = Instantiate(moneyPrefab, moneyorigin, Quaternion.identity);
            money.GetComponent<Money>().gems = gems;
        }
    }

    void DieKnight() {
        Vector3 enemyeffect = new Vector3(transform.position.x, -6.5f, 0);
        Instantiate(deathEffect, enemyeffect, Quaternion.identity);
        Destroy(this.gameObject);
    }

}
