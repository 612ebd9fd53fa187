/*
 * Works like Cannon, but the launch direction comes from the right axis of the separate shop
 * transform, so the aim is set apart from this trigger's own rotation.
 */
using System        . Collections       ;
using System        . Collections.Generic;
using UnityEngine   ;
using UnityEngine.UI;

public class Cannon2 : MonoBehaviour
{

    [SerializeField] public Transform shop;
    [SerializeField] public Transform spawn;
    [SerializeField] public GameObject CannonBomb;
    [SerializeField] public float thrust;

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "Player" || other.tag == "Player1")
        {
            var go = Instantiate(CannonBomb, spawn.position, Quaternion.identity);
            go.GetComponent<Rigidbody2D>().AddForce(shop.right * thrust);
        }
    }
}
