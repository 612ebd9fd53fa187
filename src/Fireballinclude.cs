/*
 * Gives the body a fixed rightward velocity of 20 once, at start.
 */
using UnityEngine;

public class Fireballinclude : MonoBehaviour
{
    [SerializeField]
    private Rigidbody2D rb;
    private float speed = 20f;

    void Start()
    {
        rb.velocity = transform.right * speed;
    }
}
