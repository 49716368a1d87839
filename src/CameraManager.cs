/*
 * Scene singleton found on first access, like the other managers; its Init, called at startup,
 * does nothing.
 */
using UnityEngine;

public class CameraManager : MonoBehaviour
{
    private static CameraManager _instance = null;
    public static CameraManager Instance
    {
        get
        {
            if(_instance == false)
            {
                _instance = FindObjectOfType<CameraManager>();
            }
            return _instance;
        }
    }

    public void Init()
    {

    }
}
