/*
 * Plays one of two music clips on the object's AudioSource, picked by audioDangeros, and plays
 * clock chimes. DengClip must be called again after audioDangeros changes, and ClockChime uses
 * hour directly as the index into _clockChime.
 */
using UnityEngine;

public class ALLAudio : MonoBehaviour
{
    public bool audioDangeros;
    public AudioClip _musicCalm;
    public AudioClip _musicDanger;
    [Tooltip("бой часов на каждый час")]
    public AudioClip[] _clockChime;
    private AudioSource _asurs;

    void Awake()
    {
        _asurs = GetComponent<AudioSource>();
    }

    void Start()
    {
        DengClip();
    }

    public void DengClip()
    {
        if (audioDangeros)
        {
            _asurs.clip = _musicDanger;
        }
        else
        {
            _asurs.clip = _musicCalm;
        }
        _asurs.Play();
    }

    public void ClockChime(int hour)
    {
        _asurs.PlayOneShot(_clockChime[hour]);
    }
}
