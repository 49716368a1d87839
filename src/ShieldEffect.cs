/*
 * Plays the addDef sound and a particle burst, then destroys this object half a second later.
 */
using UnityEngine;

public class ShieldEffect : MonoBehaviour
{
    [SerializeField] private ParticleSystem ParticleSystem;

    public void Init(Vector3 position)
    {
        AudioManager.Instance.PlayAudioId(AudioId.addDef);
        ParticleSystem.Play();
        Destroy(gameObject, 0.5f);
    }
}
