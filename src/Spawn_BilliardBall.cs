/*
 * Every 12 or 13 seconds (an integer Range excludes 14), spawns one of _BilliardBall[0] to [5] at
 * random at _positionBilliardBall. It pushes the ball along this object's right axis with thrust,
 * so the array needs at least six entries.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Spawn_BilliardBall : MonoBehaviour
{
    public GameObject[] _BilliardBall;

    public Transform _positionBilliardBall;

    [SerializeField]
    private float thrust = 400f;


    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(Billiard_BallRoutine());
    }



     IEnumerator Billiard_BallRoutine()
    {
        while (true)
        {
            int random_Ball = UnityEngine.Random.Range(0, 6);
            GameObject _ballObject = Instantiate(_BilliardBall[random_Ball], _positionBilliardBall.position, Quaternion.identity);
            Rigidbody2D _ballRB = _ballObject.GetComponent<Rigidbody2D>();
            _ballRB.AddForce(transform.right * thrust);
            yield return new WaitForSeconds(UnityEngine.Random.Range(12, 14));
        }
    }
}
