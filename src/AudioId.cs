/*
 * Lists eleven audio identifiers, from attacks and damage to healing and status effects.
 */
using UnityEngine;
using UnityEngine.Assertions;

public enum AudioId {
    slash,
    bowShoot,
    hurt,
    dead,
    resurrect,
    onFire,
    stun,
    heal,
    solveDebuff,
    addDef,
    hit,
}
