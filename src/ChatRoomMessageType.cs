/*
 * Lists seven chat room message types, numbered from zero in declaration order.
 */
using UnityEngine;
using UnityEngine.Assertions;
using TMPro;

public enum ChatRoomMessageType {
    HealMeFirst,
    UseYourSkills,
    Noob,
    SlowHand,
    HealTheWrongGuy,
    RecoverStun,
    AssBurning
}
