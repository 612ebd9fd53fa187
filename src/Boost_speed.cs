using UnityEngine;

/// <summary>
/// Has no logic; the ball finds boosters by object name, not through this component.
/// </summary>
public class Boost_speed : MonoBehaviour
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
