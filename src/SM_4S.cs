/*
 * Runs three timed behaviours: a turret that appears after eight seconds and then throws two
 * grenades every six, two walls that toggle every three seconds, and a missile volley on demand.
 * Grenades start from spawn[0] and spawn[1], and missiles from spawn[2] to spawn[7].
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SM_4S : MonoBehaviour
{
    public GameObject turret;
    public GameObject grenade;
    public GameObject misle;
    public GameObject button;
    public Transform[] spawn;
    public float thrust;
    Transform shop;
    public GameObject[] Wall;
    


    // Start is called before the first frame update
    void Start()
    {
        shop = GameObject.Find("shop").GetComponent<Transform>();
        StartCoroutine(TurretLife());
        StartCoroutine(WallRoutine());
    }


    IEnumerator TurretLife()
    {
        yield return new WaitForSeconds(8.0f);
        turret.SetActive(true);
        while (true)
        {
            yield return new WaitForSeconds(6.0f);
            GameObject newGrenade = Instantiate(grenade,spawn[0].position,Quaternion.identity);
            Rigidbody2D body = newGrenade.GetComponent<Rigidbody2D>();
            // The first grenade is pushed along this object's right and the second along the shop
            // object's right, so each one's facing sets its throw direction.
            body.AddForce(transform.right*thrust);
            GameObject newGrenade2 = Instantiate(grenade,spawn[1].position,Quaternion.identity);
            Rigidbody2D body2 = newGrenade2.GetComponent<Rigidbody2D>();
            body2.AddForce(shop.right*thrust);
        }
    }


    public void SpawnMisle()
    {
        Instantiate(misle,spawn[2].position,Quaternion.identity);
        Instantiate(misle,spawn[3].position,Quaternion.identity);
        Instantiate(misle,spawn[4].position,Quaternion.identity);
        Instantiate(misle,spawn[5].position,Quaternion.identity);
        Instantiate(misle,spawn[6].position,Quaternion.identity);
        Instantiate(misle,spawn[7].position,Quaternion.identity);
        // Every call starts a fresh ButtonLife, so the button is shown eight seconds after each
        // volley.
        StartCoroutine(ButtonLife());
    }


    IEnumerator ButtonLife()
    {
        yield return new WaitForSeconds(8.0f);
        button.SetActive(true);
    }
    
    IEnumerator WallRoutine()
    {
         while (true)
        {
            yield return new WaitForSeconds(3.0f);
            Wall[0].SetActive(false);
            Wall[1].SetActive(false);
            yield return new WaitForSeconds(3.0f);
            Wall[0].SetActive(true);
            Wall[1].SetActive(true);
        }
    }
}
