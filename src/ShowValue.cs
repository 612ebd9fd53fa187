/*
 * Start has an empty body, so this component does nothing when it runs.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShowValue : MonoBehaviour
{
    void Start()
    {
    }
}
