using UnityEngine;

//1st class is a specialty 
//2nd is an additonal feature
public class knightbeta : Enemy, IDamageable
{
    public GameObject Hitbox1;
    public GameObject Hitbox2;

    //creating a property
    public int Health { get; set; }

    //overriding the init method

    public override void Init()
    {
        // Inherited setup runs first, then Health is copied from the inherited health value.
        base.Init();
        Health = health;
    }


    //overriding movement from Enemy class
    public override void Movement()
    {
        //original, keep it 1st
        base.Movement();

        
        // A hitbox is active only while in combat, and only on the side the sprite faces.
        if (sprite.flipX == false && anim.GetBool("InCombat") == true)
        {
            Hitbox1.SetActive(true);
        }
        else
        {
            Hitbox1.SetActive(false);
        }
        if (sprite.flipX == true && anim.GetBool("InCombat") == true)
        {
            Hitbox2.SetActive(true);     
        }
        else
        {
            Hitbox2.SetActive(false);  
        }




        // if health < 1 then put it back to idle and don't chase the player anymore
        if (playerbeta.Health < 1.0f )
        {
            //Set the knight to idle
            anim.SetBool("InCombat", false);
            //stop chasing the player once the health is 0
            isHit = false;
            return;

         
        }

        // If either player has no health left, the knight goes idle and skips the facing logic
        // below.
        if (playeralfa.Health < 1)
        {
            //Set the knight to idle
            anim.SetBool("InCombat", false);
            //stop chasing the player once the health is 0
            isHit = false;
            return;


        }
        // getting the distance between the player and the knight GameObject
        Vector3 distanceP1 = gos[0].transform.localPosition -transform.localPosition;        
        // Squared y offsets pick the player on the nearer vertical level. For example, P1 dy=1 and
        // P2 dy=-3 gives 1 < 9, so P1 wins. The sign of that player's x offset then sets flipX.
        // Equal y offsets change nothing.
        Vector3 distanceP2 = gost[0].transform.localPosition - transform.localPosition;

        //starting the chase once Player 1 is the closest
        if (distanceP1.x > 0 && distanceP1.y * distanceP1.y < distanceP2.y * distanceP2.y  && anim.GetBool("InCombat") == true)
        {
            sprite.flipX = false;

        }
        else if ( distanceP1.x < 0f && distanceP1.y * distanceP1.y < distanceP2.y * distanceP2.y  && anim.GetBool("InCombat") == true)
        {
            sprite.flipX = true;
            

        }

        //starting the chase once Player 2 is the closest
        if (distanceP2.x > 0f && distanceP1.y * distanceP1.y > distanceP2.y * distanceP2.y && anim.GetBool("InCombat") == true)
        {
            sprite.flipX = false;

           
        }

        else if (distanceP2.x < 0f && distanceP1.y * distanceP1.y > distanceP2.y * distanceP2.y && anim.GetBool("InCombat") == true)
        {
            sprite.flipX = true;
            

        }


    }

    public void Damage()
    {
        //Remove 1 health
        Debug.Log("Damage()");
        Health--;
        anim.SetTrigger("Hit");
        //is hit from the Enemy.cc script, for the raycast
        isHit = true;

        //evertime the player throws a shuriken, he will enter combat
        anim.SetBool("InCombat", true);
        //check how knight dies. If health is 0, destroy the game object
        if(playerbeta.Health < 1.0f)
        {
            // While playerbeta is down, hits still count and start combat, but the knight cannot
            // die.
            return;
        }

        if(Health < 1)
        {
            Die();

            
            // The drop spawns at a fixed height, whatever the knight's own y is.
            Vector3 moneyposition = new Vector3(transform.position.x, -5.94f, 0);
            GameObject gold = Instantiate(moneyPrefab, moneyposition, Quaternion.identity);
            // The pickup carries this knight's gems value.
            gold.GetComponent<Money>().gems = gems;
        }
    }

    void Die()
    {
       
        // The effect spawns at a fixed height, like the gem drop.
        Vector3 position = new Vector3(transform.position.x, -6.5f, 0);
        Instantiate(deathEffect, position, Quaternion.identity);

        Destroy(this.gameObject);
    }
  
}
