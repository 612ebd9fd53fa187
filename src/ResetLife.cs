/*
 * When a Player-tagged collider with PlayerBeta enters, restores that player's life display and
 * hides its SpawnpointBeta object.
 */
using UnityEngine;

public class ResetLife : MonoBehaviour
{
    void OnTriggerEnter2D(Collider2D other)
    {
        if(other.tag == "Player")
        {
            PlayerBeta _playerbeta = other.GetComponent<PlayerBeta>();
            if (_playerbeta != null)
            {
                _playerbeta.ResetLifeDisplay();
                _playerbeta.SpawnpointBeta.SetActive(false);
            }
        }
    }
}
