/*
 * Links HUD widgets to battle characters by name and forwards damage and mana changes to the
 * matched characters, which the HUDs then display.
 */
using UnityEngine;

public class CharaceterHUDManager : MonoBehaviour
{
    [SerializeField] CharacterHUD[] charactersHUDs;
    [SerializeField] GameObject AlliesParentGO;
    [SerializeField] CharacterController[] characterInfos;

    /// <summary>
    /// Runs in the editor, refilling the serialized arrays from children so they follow the
    /// hierarchy.
    /// </summary>
    private void OnValidate()
    {
        charactersHUDs = GetComponentsInChildren<CharacterHUD>();

        if (AlliesParentGO)
        {
            characterInfos = AlliesParentGO.GetComponentsInChildren<CharacterController>();
        }
    }

    public void Initialization(CharacterController[] alliesData, CharacterController bossData)
    {
        // Every HUD is checked against every ally and the boss; if several share a name, the last
        // match wins.
        foreach (var hud in charactersHUDs)
        {
            foreach (var data in alliesData)
            {
                if (hud.characterName == data.battleCharacterName)
                {
                    hud.GiveCCReference(data);
                }
            }

            if (hud.characterName == bossData.battleCharacterName)
            {
                hud.GiveCCReference(bossData);
            }
        }
    }

    public void DealDamageToCharacter(BattleCharacterName name, int damageAmount)
    {
        foreach(var hud in charactersHUDs)
        {
            if(hud.characterName == name)
            {
                // Damage goes straight onto the character's hp with no clamping in this method, so
                // 10 hp minus 25 leaves -15.
                hud.GetCCReference().hp -= damageAmount;
            }
        }
    }

    public void ManaRegain(BattleCharacterName name, int mpAmount)
    {
        foreach (var hud in charactersHUDs)
        {
            if (hud.characterName == name)
            {
                hud.GetCCReference().mp += mpAmount;
            }
        }
    }
}
