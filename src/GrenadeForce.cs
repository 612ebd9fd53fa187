using UnityEngine;

/// <summary>
/// Both callbacks are empty, so attaching this has no runtime effect.
/// </summary>
public class GrenadeForce : MonoBehaviour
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
