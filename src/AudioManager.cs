/*
 * Plays game audio: every AudioId clip is loaded once into a dictionary, one-shot sounds play at
 * the manager's position, and a looping fire sound fades in and out as OnFireCount crosses zero.
 * Other code raises and lowers OnFireCount, and only its setter starts or stops the loop.
 */
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class AudioManager : MonoBehaviour
{
    private static AudioManager _instance = null;
    public static AudioManager Instance
    {
        get
        {
            // Comparing to false uses Unity's object truth test, so a destroyed instance also
            // triggers a new scene search.
            if (_instance == false)
            {
                _instance = FindObjectOfType<AudioManager>();
            }
            return _instance;
        }
    }
    Dictionary<AudioId, AudioClip> AudioClips;
    AudioSource FireAudioSource;
    int onFireCount;
    public int OnFireCount
    {
        get
        {
            return onFireCount;
        }
        // Only the edges matter: going from 0 to 2 starts the loop once, 2 to 1 changes nothing,
        // and 1 to 0 starts the fade-out.
        set
        {
            if(onFireCount >= 1 && value == 0)
            {
                StopFireSound();
            }
            if(onFireCount == 0 && value >= 1)
            {
                PlayFireSound();
            }
            onFireCount = value;
        }
    }
    // Start is called before the first frame update
    void Start()
    {
        Init();
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    public void Init()
    {
        AudioClips = new Dictionary<AudioId, AudioClip>();

        foreach (AudioId t in System.Enum.GetValues(typeof(AudioId)))
        {
            // Each clip is looked up by the enum member's name under the audio resource path.
            AudioClips.Add(t, Resources.Load<AudioClip>(GameConstants.ResourcesPath.AudioClipPath + t.ToString()));
        }

        FireAudioSource = gameObject.AddComponent<AudioSource>();
        FireAudioSource.clip = AudioClips[AudioId.onFire];
        FireAudioSource.loop = true;
        FireAudioSource.playOnAwake = false;
    }
    void PlayFireSound()
    {
        // Killing tweens first cancels a pending fade-out, whose completion would otherwise stop
        // the source that was just restarted.
        FireAudioSource.DOKill();
        FireAudioSource.Play();
        FireAudioSource.volume = 0;
        FireAudioSource.DOFade(1, 1);
    }
    void StopFireSound()
    {
        // The source stops only once the one second fade completes; a fire that starts before then kills the fade.
        FireAudioSource.DOFade(0, 1).OnComplete(() => FireAudioSource.Stop());

    }
    public void PlayAudioId(AudioId id)
    {
        playAudioClip(id);
    }

    private void playAudioClip(AudioId id)
    {
        AudioSource.PlayClipAtPoint(AudioClips[id], this.transform.position);
    }
}
