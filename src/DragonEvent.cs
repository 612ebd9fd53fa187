/*
 * Forwards Fire calls to the Dragon on the parent object, which must be present when Start runs.
 */
using System        . Collections       ;
using System        . Collections.Generic;
using UnityEngine   ;
using UnityEngine.UI;

public class DragonEvent : MonoBehaviour
{
    private Dragon _dragon;
    void Start()
    {
_dragon = transform.parent.GetComponent<Dragon>();
    }

    public void Fire ()
    {
        Debug.Log("DragonFire");
_dragon.Attack();
    }
}
