/*
 * Base class whose InitEffect does nothing unless a subclass overrides it.
 */
using UnityEngine;

public class VisualEffect : MonoBehaviour
{
    public virtual void InitEffect() { }
}
