/*
 * Awake picks a clip and pitch, starts playback, and schedules fadeOut by name; the fade's
 * completion destroys the object.
 */
using UnityEngine;
using DG.Tweening;
public class SoundEffect : MonoBehaviour
{
    public AudioClip[] AudioClips;

    public AudioSource MyAudioSource;

    public float PitchMin;

    public float PitchMax;

    bool destroying = false;
    void Awake()
    {
        // With no clips listed, the clip already on MyAudioSource plays.
        if (AudioClips.Length > 0) {
            MyAudioSource.clip = AudioClips[Random.Range (0, AudioClips.Length)];
        }
        MyAudioSource.pitch = Random.Range (PitchMin, PitchMax);
        MyAudioSource.Play ();
        // Playback time is length divided by pitch: a 2 s clip at pitch 1.25 ends at 1.6 s, so the
        // fade starts at 1.5 s.
        Invoke ("fadeOut", MyAudioSource.clip.length / MyAudioSource.pitch - 0.1f);
    }

    void fadeOut()
    {
        MyAudioSource.DOFade(0, 0.1f).OnComplete(destroy);
    }

    void destroy()
    {
        Destroy(gameObject);
    }
}
