/*
 * Keeps the most recently awakened GameManager in a static field for global access.
 */
using UnityEngine;

public class GameManager : MonoBehaviour
{
    private static GameManager _instance;

    public static GameManager Instance {
        get {
            // If no GameManager has awoken, or it has been destroyed, this logs an error and still
            // returns null.
            if(_instance == null){
                Debug.LogError("GameManager is null!!");
            }

            return _instance;
        }
    }

    void Awake() {
        _instance = this;
    }
}
