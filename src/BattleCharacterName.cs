/*
 * Names six battle characters, valued zero (Healer) through five (Boss) in declaration order.
 */
using UnityEngine;
using UnityEngine.Assertions;

public enum BattleCharacterName {
    Healer,
    Mage,
    Warrior,
    Rogue,
    Tank,
    Boss
}
