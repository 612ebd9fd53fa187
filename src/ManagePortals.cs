/*
 * Runs an endless 46-second cycle of two portal phases that launch physics pickups. Start looks up
 * the scene object named "shop" and starts LifeRoutine. LifeRoutine alternates a 23-second blue
 * phase with a 23-second yellow phase. The blue phase fires four powerupIce copies from
 * spawnposition[0] and [1], and the yellow phase fires six atomball copies from spawnposition[2]
 * and [3]. Each copy gets one AddForce push, along this object's right axis or the shop's right
 * axis.
 */
using UnityEngine;
using System.Collections;

public class ManagePortals : MonoBehaviour
{
    /// <summary>
    /// Needs at least four entries: 0 and 1 serve the blue phase, 2 and 3 the yellow phase.
    /// </summary>
    public GameObject[] spawnposition;
    public GameObject powerupIce, atomball, blueportal;
    /// <summary>
    /// Needs at least two entries, which are always switched on and off together.
    /// </summary>
    public GameObject[] yellowportal;
    public float thrustBluePortal = 300.0f;
    public float thrustYellowPortal = 300.0f;
    /// <summary>
    /// Its right axis sets the push direction for shots from spawnposition[1] and [3].
    /// </summary>
    Transform shop;
    // Use this for initialization
    void Start () {
        // "shop" must exist when Start runs; otherwise Find returns null and GetComponent throws.
        shop = GameObject.Find("shop").GetComponent<Transform>();
        StartCoroutine (LifeRoutine());
    }
	//"LifeRoutine" cycles the blue and yellow portals and launches powerups from them.
    IEnumerator LifeRoutine()
    {
        // Never exits on its own; Unity stops it only when this object is disabled or destroyed.
        while(true)
        {
            blueportal.SetActive(true);
            yield return new WaitForSeconds(5.0f);
            GameObject firepowerup1 = Instantiate(powerupIce, spawnposition[0].transform.position , Quaternion.identity);
            // Both prefabs need a Rigidbody2D; spawned copies are never destroyed by this script.
            firepowerup1.GetComponent<Rigidbody2D>().AddForce(transform.right * thrustBluePortal);
            yield return new WaitForSeconds(5.0f);
            GameObject firepowerup2 = Instantiate(powerupIce, spawnposition[1].transform.position, Quaternion.identity);
            firepowerup2.GetComponent<Rigidbody2D>().AddForce(shop.transform.right * thrustBluePortal);
            yield return new WaitForSeconds(5.0f);
            GameObject firepowerup3 = Instantiate(powerupIce, spawnposition[0].transform.position , Quaternion.identity);
            firepowerup3.GetComponent<Rigidbody2D>().AddForce(transform.right * thrustBluePortal);
            yield return new WaitForSeconds(5.0f);
            GameObject firepowerup4 = Instantiate(powerupIce, spawnposition[1].transform.position, Quaternion.identity);
            firepowerup4.GetComponent<Rigidbody2D>().AddForce(shop.transform.right * thrustBluePortal);
            // The blue phase totals 5+5+5+5+3 = 23 seconds.
            yield return new WaitForSeconds(3.0f);
            yellowportal[0].SetActive(true);
            yellowportal[1].SetActive(true);
            blueportal.SetActive (false);
            yield return new WaitForSeconds(5.0f);
            // These two atomballs leave at the same moment, pushed along different axes.
            GameObject firepowerup5 = Instantiate(atomball, spawnposition[2].transform.position , Quaternion.identity);
            GameObject firepowerup6 = Instantiate(atomball, spawnposition[3].transform.position, Quaternion.identity);
            firepowerup5.GetComponent<Rigidbody2D>().AddForce (transform.right * thrustYellowPortal);
            firepowerup6.GetComponent<Rigidbody2D>().AddForce(shop.transform.right * thrustYellowPortal);
            yield return new WaitForSeconds(5.0f);
            GameObject firepowerup7 = Instantiate(atomball, spawnposition[3].transform.position, Quaternion.identity);
            GameObject firepowerup8 = Instantiate(atomball, spawnposition[2].transform.position , Quaternion.identity);
            firepowerup7.GetComponent<Rigidbody2D>().AddForce(shop.transform.right * thrustYellowPortal);
            firepowerup8.GetComponent<Rigidbody2D>().AddForce (transform.right * thrustYellowPortal);
            yield return new WaitForSeconds(5.0f);
            GameObject firepowerup9 = Instantiate(atomball, spawnposition[2].transform.position , Quaternion.identity);
            firepowerup9.GetComponent<Rigidbody2D>().AddForce (transform.right * thrustYellowPortal);
            yield return new WaitForSeconds(5.0f);
            GameObject firepowerup10 = Instantiate(atomball, spawnposition[3].transform.position, Quaternion.identity);
            firepowerup10.GetComponent<Rigidbody2D>().AddForce(shop.transform.right * thrustYellowPortal);
            // The yellow phase also totals 23 seconds, after which the loop re-enables the blue
            // portal.
            yield return new WaitForSeconds(3.0f);
            yellowportal[0].SetActive (false);
            yellowportal[1].SetActive(false);
        }
    }
}
