/*
 * Singleton found by search on first use; Init passes the serialized allies and boss to the HUD
 * manager's Initialization.
 */
using UnityEngine;

/// <summary>
/// Lazily found singleton that hands the scene's fighters to the HUD.
/// </summary>
public class GameplayManager : MonoBehaviour
{
    private static GameplayManager _instance = null;
    public static GameplayManager Instance
    {
        get
        {
            // Null and destroyed both test false, so a reloaded scene's manager is found anew.
            if(_instance == false)
            {
                _instance = FindObjectOfType<GameplayManager>();
            }
            return _instance;
        }
    }

    [SerializeField] CharaceterHUDManager characterHUDManager;
    [SerializeField] CharacterController[] allies;
    [SerializeField] CharacterController boss;

    public void Init()
    {
        characterHUDManager.Initialization(allies, boss);
    }
}
