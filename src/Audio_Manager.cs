using System.Collections;
using UnityEngine;

public class Audio_Manager : MonoBehaviour
{

    public GameObject _backGroundMusic;

    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(BackGroundMusicRoutine());
    }

    /// <summary>
    /// Spawns the music object one second after Start, at this manager's position.
    /// </summary>
    IEnumerator BackGroundMusicRoutine() {
        yield return new WaitForSeconds(1f);
        Instantiate(_backGroundMusic, transform.position, Quaternion.identity);
    }
}
