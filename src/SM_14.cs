/*
 * Fires an arrow from the spawn manager's first arrow spawn point at once on start, then every
 * three seconds while this object stays active.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SM_14 : MonoBehaviour
{
    private SpawnManager _spawnmanager;
    // Start is called before the first frame update
    void Start()
    {
        _spawnmanager = GameObject.Find("Spawn_Manager").GetComponent<SpawnManager>();
        StartCoroutine(ArrowMap14Routine());
    }

    IEnumerator ArrowMap14Routine()
    { 
       
        while (true)
        {
           Instantiate(_spawnmanager.Arrow, _spawnmanager.SpawnArrow[0].transform.position, Quaternion.identity);
           yield return new WaitForSeconds(3.0f);
        }
    }
}
