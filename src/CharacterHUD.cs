/*
 * Shows one character's hp and mp as slider fractions, refreshed every frame from the
 * CharacterController reference handed over by the HUD manager.
 */
using UnityEngine;
using UnityEngine.UI;

public class CharacterHUD : MonoBehaviour
{
    private CharacterController characterController;

    public BattleCharacterName characterName;

    [SerializeField] Image icon;
    [SerializeField] Slider hpBar;
    [SerializeField] Slider mpBar;

    public void GiveCCReference(CharacterController cc)
    {
        characterController = cc;
    }

    public CharacterController GetCCReference()
    {
        return characterController;
    }

    void Update()
    {
        // The float cast keeps the ratio fractional: hp 30 of maxHP 120 gives 0.25.
        hpBar.value = characterController.hp / (float)characterController.maxHP;
        mpBar.value = characterController.mp / (float)characterController.maxMP;
    }
}
