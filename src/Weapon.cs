using UnityEngine;

public class Weapon : MonoBehaviour
{
    public Transform firepoint;
    public GameObject bulletPrefab;

    // Update is called once per frame
    void Update()
    {
        //if you click
        if(Input.GetButtonDown("Fire1"))
        {
            // GetButtonDown is true only on the press frame, so each click fires one bullet.
            Shoot();
        }
    }

    void Shoot()
    {
        // The bullet takes the firepoint's position and rotation.
        Instantiate(bulletPrefab, firepoint.position, firepoint.rotation);
    }    
}
