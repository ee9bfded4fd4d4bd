/*
 * One-shot jump scare. The player entering the trigger starts a randomly chosen scream, and the
 * optional image grows from half to full scale. When the audio finishes, the object destroys
 * itself.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScrimerMP : MonoBehaviour
{
    public RawImage _rwImage;
    public bool _picok;
    public AudioClip[] _akrik;
    AudioSource _asurse;
    public int proverka;
    public bool _prbool;
    int cl;
    Vector3 havscale = new Vector3(0.5f, 0.5f);
    Vector3 fuulscale = new Vector3(1f, 1f);
    public float timedestroy = 2;
    // Use this for initialization
    void Start()
    {
        if (_rwImage != null)
        {
            _rwImage.enabled = false;
            _rwImage.rectTransform.localScale = havscale;
        }
        _asurse = GetComponent<AudioSource>();
        // Integer Random.Range excludes its maximum, so any clip index can be picked, once per
        // object.
        cl = Random.Range(0, _akrik.Length);
        _asurse.clip = _akrik[cl];
    }

    void Update()
    {
        _prbool = _asurse.isPlaying;
        if (_picok)
        {
            if (_rwImage != null)
            {
                _rwImage.enabled = true;
                // A Lerp factor of deltaTime*8 closes a share of the gap each frame. At 60 fps
                // that share is about 13 percent, so a scale of 0.5 becomes roughly 0.57 after one
                // frame.
                _rwImage.rectTransform.localScale = Vector3.Lerp(_rwImage.rectTransform.localScale, fuulscale, Time.deltaTime * 8);
            }
            if (!_asurse.isPlaying)
            {
                DestImage();
            }
        }
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            AdPlay();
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
        Destroy(gameObject);
    }

    void AdPlay()
    {
        // This guard keeps repeated entries from restarting a scream that is already playing.
        if (!_asurse.isPlaying)
        {
            _asurse.Play();
            _picok = true;
        }
    }
}
