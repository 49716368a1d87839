using UnityEngine;

/// <summary>
/// Lazily found singleton that fixes the order managers initialise in.
/// </summary>
public class ApplicationManager : MonoBehaviour
{
    private static ApplicationManager _instance = null;
    public static ApplicationManager Instance
    {
        get
        {
            // Unity's bool conversion is false for both null and destroyed objects, so a destroyed
            // instance is looked up again.
            if (_instance == false)
            {
                _instance = FindObjectOfType<ApplicationManager>();
            }
            return _instance;
        }   
    }

    // Start is called before the first frame update
    void Start()
    {
        InitManagers();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Audio is set up first, gameplay last, so earlier managers are ready for later ones.
    /// </summary>
    void InitManagers()
    {
        AudioManager.Instance.Init();
        CameraManager.Instance.Init();
        VisualEffectManager.Instance.Init();
        GameplayManager.Instance.Init();
    }
}
