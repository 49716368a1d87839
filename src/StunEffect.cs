/*
 * Attaches a particle effect to a given transform, where it stays until DestroyEffect is called.
 */
using UnityEngine;

public class StunEffect : MonoBehaviour
{
    [SerializeField] private ParticleSystem ParticleSystem;

    public void Init(Transform parent)
    {
        transform.parent = parent;
        // Zero local position centres the effect on the new parent.
        transform.localPosition = Vector3.zero;
        ParticleSystem.Play();
    }

    public void DestroyEffect()
    {
        ParticleSystem.Stop();
        // Stop ends emission, and the delay lets live particles fade.
        Destroy(gameObject, 5f);
    }
}
