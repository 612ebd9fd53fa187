/*
 * Runs two loops: billiard balls launched from two points in turn every eight seconds, and two
 * boost objects swapped on an eighteen-second cycle.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SM_6S : MonoBehaviour
{
    public GameObject[] _BilliardBall;
    public GameObject[] Boost;
    public Transform[] _positionBilliardBall;
    [SerializeField]
    private float thrust = 400f;
    Transform shop;
    // Start is called before the first frame update
    void Start()
    {
        // Start runs each coroutine up to its first yield at once, so the first ball launches
        // before shop is set; shop is first read eight seconds later.
        StartCoroutine(Billiard_BallRoutine());
        StartCoroutine(BoostRoutine());
        shop = GameObject.Find("shop").GetComponent<Transform>();
    }

    IEnumerator Billiard_BallRoutine()
    {
        while (true)
        {
            // Integer Range excludes 6, giving 0 to 5, so _BilliardBall needs six entries; both
            // balls in one cycle use this same pick.
            int randomPowerUp = Random.Range(0, 6);
            GameObject newBall = Instantiate(_BilliardBall[randomPowerUp],_positionBilliardBall[0].position,Quaternion.identity);
            Rigidbody2D body = newBall.GetComponent<Rigidbody2D>();
            body.AddForce(transform.right*thrust);
            yield return new WaitForSeconds(8.0f);
            GameObject newBall2 = Instantiate(_BilliardBall[randomPowerUp],_positionBilliardBall[1].position,Quaternion.identity);
            Rigidbody2D body2 = newBall2.GetComponent<Rigidbody2D>();
            body2.AddForce(shop.right*thrust);
            yield return new WaitForSeconds(8.0f);
        }
    }

    IEnumerator BoostRoutine()
    {
        while (true)
        {
            Boost[1].SetActive(false);
            yield return new WaitForSeconds(1.0f);
            Boost[0].SetActive(true);
            yield return new WaitForSeconds(8.0f);
            Boost[0].SetActive(false);
            yield return new WaitForSeconds(1.0f);
            Boost[1].SetActive(true);
            yield return new WaitForSeconds(8.0f);
        }
    }
}
