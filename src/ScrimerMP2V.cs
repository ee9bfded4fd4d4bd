/*
 * Repeated-scream scare. The player entering the trigger starts a coroutine that plays the clip
 * _colPlay times. After that, the optional image grows to full scale, and the object destroys
 * itself when the last play ends.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ScrimerMP2V : MonoBehaviour
{
    public RawImage _rwImage;
    public bool _picok;
    public AudioClip _akrik;
    AudioSource _asurse;
    [Tooltip("сколько раз проигрывать музыку")]
    public int _colPlay;
    public int proverka;
    public bool _prbool;
    int i;
    Vector3 havscale = new Vector3(0.5f, 0.5f);
    Vector3 fuulscale = new Vector3(1f, 1f);
    public float timedestroy = 2;
    // Use this for initialization
    void Start()
    {
        if (_rwImage != null)
        { _rwImage.enabled = false; _rwImage.rectTransform.localScale = havscale; }
        _asurse = GetComponent<AudioSource>();
    }

    void Update()
    {
        _prbool = _asurse.isPlaying;
        if (_picok)
        {
            if (_rwImage != null)
            {
                _rwImage.enabled = true;
                _rwImage.rectTransform.localScale = Vector3.Lerp(_rwImage.rectTransform.localScale, fuulscale, Time.deltaTime * 8);
            }
            if (!_asurse.isPlaying) { DestImage(); }
        }
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            AdPlay();
            StartCoroutine(AdPlay());
        }
    }

    void OnTriggerStay(Collider other)
    {
    }

    void OnTriggerExit(Collider other)
    {
        if (other.tag == "Player")
        {

        }
    }

    void DestImage()
    {
        _picok = false;
        if (_rwImage != null)
        {
            _rwImage.rectTransform.localScale = havscale;
            _rwImage.enabled = false;

        }
        StopCoroutine(AdPlay());
        // Destroying the object also stops its running coroutines.
        Destroy(gameObject);
    }

    /// <summary>
    /// Every 2 seconds, while the count is not reached, it plays the clip only if nothing is
    /// playing, so a clip longer than 2 seconds delays the next play. With _colPlay 3, i reaches 3
    /// after the third play and _picok turns on in that same pass. With _colPlay 0, no sound plays
    /// and the object is destroyed on the frame after the first pass.
    /// </summary>
    IEnumerator AdPlay()
    {
        while (true)
        {
            if (!_picok)
            {
                _asurse.clip = _akrik;
                if (i < _colPlay && !_asurse.isPlaying)
                {
                    _asurse.PlayOneShot(_asurse.clip, 1f);
                    i = i + 1;
                    proverka = i;
                } if (i >= _colPlay)
                {
                    _picok = true;
                }
            }
            yield return new WaitForSeconds(2f);
        }
    }
}
