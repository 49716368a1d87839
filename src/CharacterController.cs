using UnityEngine;

/// <summary>
/// One fighter's name, HP and MP, as the HUD reads them.
/// </summary>
public class CharacterController : MonoBehaviour
{
    public BattleCharacterName battleCharacterName;
    public int hp;
    public int maxHP;
    public int mp;
    public int maxMP;
}
