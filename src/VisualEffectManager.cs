/*
 * Singleton searched for on first use and again once the cached one is null or destroyed; Init
 * does nothing.
 */
using UnityEngine;

public class VisualEffectManager : MonoBehaviour
{
    private static VisualEffectManager _instance = null;
    public static VisualEffectManager Instance
    {
        get
        {
            if(_instance == false)
            {
                _instance = FindObjectOfType<VisualEffectManager>();
            }
            return _instance;
        }
    }

    public void Init()
    {

    }
}
