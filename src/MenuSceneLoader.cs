/*
 * Awake creates one copy of the menuUI prefab and keeps it in m_Go.
 */
using UnityEngine;

public class MenuSceneLoader : MonoBehaviour
{
    public GameObject menuUI;

    private GameObject m_Go;
    private void Awake()
    {
        if (m_Go == null)
        {
            m_Go = Instantiate( menuUI );
        }
    }

}
