using UnityEngine;

public class MoneySound : MonoBehaviour
{
    /// <summary>
    /// Removes the spawned sound object one second after it starts, whatever the clip length.
    /// </summary>
    void Start()
    {
        // destroys the game object referenced by the sound of money.
        Destroy(this.gameObject, 1f);
    }
}
