/*
 * Reusable jump scare. Entering the trigger plays a scream and shows an image growing to full
 * size. The image is hidden and the audio stopped after timedestroy seconds or as soon as the
 * player leaves, whichever comes first.
 */
using UnityEngine;
using UnityEngine.UI;

public class Scrimer_01V : MonoBehaviour
{
    public RawImage _rwImage;
    bool _picok;
    public AudioClip _a_krik;
    AudioSource _asurse;

    Vector3 havscale = new Vector3(0.5f, 0.5f);
    Vector3 fuulscale = new Vector3(1f, 1f);
    public float timedestroy = 2;
    // Use this for initialization
    void Start()
    {
        _rwImage.enabled = false;
        _rwImage.rectTransform.localScale = havscale;
        _asurse = GetComponent<AudioSource>();
    }

    void Update()
    {
        if (_picok)
        {
            _rwImage.enabled = true;
            _rwImage.rectTransform.localScale = Vector3.Lerp(_rwImage.rectTransform.localScale, fuulscale, Time.deltaTime * 8);
        }
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            _asurse.clip = _a_krik;
            _asurse.Play();
            _picok = true;
            // Invoke finds the method by its name string, so renaming DestImage breaks this call
            // without a compile error.
            Invoke("DestImage", timedestroy);
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.tag == "Player")
        {
            DestImage();
        }
    }

    void DestImage()
    {
        _picok = false;
        _rwImage.rectTransform.localScale = havscale;
        _rwImage.enabled = false;
        _asurse.Stop();
    }
}
