/*
 * Lets both players use one trigger. The Player tag calls PortalMagic on the PlayerBeta object,
 * Player1 calls it on the PlayerAlfa object, and any other tag does nothing.
 */
using System        . Collections       ;
using System        . Collections.Generic;
using UnityEngine;

public class Capsule : MonoBehaviour
{


   private PlayerBeta playerbeta;
   private PlayerAlfa playeralfa;
       // Start is called before the first frame update

    void Start()
    {
        // Both objects must exist under these exact names when Start runs, or GetComponent is
        // called on a null result.
        playerbeta = GameObject.Find("PlayerBeta").GetComponent<PlayerBeta>();
        playeralfa = GameObject.Find("PlayerAlfa").GetComponent<PlayerAlfa>();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "Player")
        {
               { playerbeta.PortalMagic(); }
        }
        else if(other.tag == "Player1")
        {
             { playeralfa.PortalMagic(); }
        }

    }
}
