/*
 * Plays _dropAudio when this object hits anything not tagged Player, skipping the call while a
 * sound is still playing.
 */
using UnityEngine;

public class VolumeDropBox : MonoBehaviour
{

    AudioSource _asurse;
    public AudioClip _dropAudio;

    // Use this for initialization
    void Start()
    {
        _asurse = GetComponent<AudioSource>();
    }

    void OnCollisionEnter(Collision collision)
    {
        if(collision.collider.tag != "Player")
        {
            _asurse.clip = _dropAudio;
            if(_asurse.isPlaying == false)
            _asurse.Play();
        }
    }

}
