using System        . Collections       ;
using System        . Collections.Generic;
using UnityEngine   ;
using UnityEngine.UI;

/// <summary>
/// Empty behaviour; attaching it adds no logic to its object.
/// </summary>
public class ButtonTwoBombB : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
