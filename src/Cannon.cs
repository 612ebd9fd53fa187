/*
 * Each player-tagged contact fires one CannonBomb from spawn, pushed along this object's right
 * axis by thrust.
 */
using System        . Collections       ;
using System        . Collections.Generic;
using UnityEngine   ;
using UnityEngine.UI;

public class Cannon : MonoBehaviour
{

    [SerializeField] public Transform spawn;
    [SerializeField] public GameObject CannonBomb;
    [SerializeField] public float thrust;

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "Player" || other.tag == "Player1")
        {
            var go = Instantiate(CannonBomb, spawn.position, Quaternion.identity);
            // The prefab needs a Rigidbody2D, and the force is applied only once, at spawn.
            go.GetComponent<Rigidbody2D>().AddForce(transform.right * thrust);
        }
    }
}
