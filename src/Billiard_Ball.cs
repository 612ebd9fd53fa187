/*
 * Physics ball that lives at most 20 seconds and blinks its damage line on a 0.5-second cycle.
 * Touching a speed pad gives it a one-off push of thrust along the matching booster object's right
 * axis. Touching the Sky tag removes it early.
 */
using System.Collections;
using UnityEngine;

public class Billiard_Ball : MonoBehaviour
{
    private Rigidbody2D _rigid;
    [SerializeField]
    private float thrust = 400f;
    private Transform booster;
    private Transform booster2;
    private PlayerAlfa playeralfa;
    private PlayerBeta playerbeta;
    public GameObject damageline;



    // Start is called before the first frame update
    void Start()
    {
        _rigid = GetComponent<Rigidbody2D>();
        // The delayed destroy caps its lifetime even if the ball never reaches a Sky trigger.
        Destroy(this.gameObject, 20f);
        StartCoroutine(RoutineDamage());
    }

    // Update is called once per frame
    void Update()
    {

    }

    private void OnTriggerEnter2D(Collider2D other) {

        if (other.tag == "Ground_speed") {
            // The booster is looked up by name on each pad contact, and the push follows its
            // rotation. Example: with thrust 400 and the booster's right axis along +x, a single
            // AddForce applies (400, 0).
            booster = GameObject.Find("Boost_speedBall").GetComponent<Transform>();
            _rigid.AddForce(this.booster.transform.right * thrust);
        }

        if (other.tag == "Ground_speed2") {
            booster2 = GameObject.Find("Boost_speedBall2").GetComponent<Transform>();
            _rigid.AddForce(this.booster2.transform.right * thrust);
        }

        if (other.tag == "Sky") {
            Destroy(this.gameObject);
        }
    }

    IEnumerator RoutineDamage() {
        while (true) {
            damageline.SetActive(false);
            yield return new WaitForSeconds(0.5f);
            damageline.SetActive(true);
            yield return new WaitForSeconds(0.5f);
        }
    }
}
