/*
 * Plays the solveDebuff sound and the particle burst once, then removes its object after half a
 * second.
 */
using UnityEngine;

public class SolveDebuff : MonoBehaviour
{
    [SerializeField] private ParticleSystem ParticleSystem;

    public void Init(Vector3 position)
    {
        AudioManager.Instance.PlayAudioId(AudioId.solveDebuff);
        ParticleSystem.Play();
        Destroy(gameObject, 0.5f);
    }
}
