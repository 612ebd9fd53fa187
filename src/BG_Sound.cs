/*
 * Keeps one persistent instance. The first copy to wake is stored and survives scene loads, and
 * any later copy destroys its own GameObject in Awake.
 */
using UnityEngine;

public class BG_Sound : MonoBehaviour
{
    private static BG_Sound instance;

    public static BG_Sound Instance {
        get {
            return instance;
        }
    }

    private void Awake () {
        if (instance != null && instance != this) {
            Destroy(this.gameObject);
            return;
        }
        else {
            instance = this;
        }

        DontDestroyOnLoad(this.gameObject);
    }


}
