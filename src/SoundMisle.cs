using UnityEngine;

public class SoundMisle : MonoBehaviour
{   
    // Start is called before the first frame update
    void Start()
    {
        // The object removes itself one second after it appears.
        Destroy(this.gameObject, 1f);
    }
}
