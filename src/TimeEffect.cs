/*
 * Plays particles and destroys the object after a caller-given number of seconds.
 */
using UnityEngine;
using DG.Tweening;

public class TimeEffect : MonoBehaviour
{
    [SerializeField] private ParticleSystem ParticleSystem;

    public void Init(Vector3 position, float time)
    {
        ParticleSystem.Play();
        // DOTween delayed call; a time of zero destroys almost at once.
        DOVirtual.DelayedCall(time, () =>
        {
            Destroy(gameObject);
        });
    }
}
