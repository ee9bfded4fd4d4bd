/*
 * Eases this object's RawImage colour toward FlashColour while _feiding is true and toward
 * transparent while it is false. FadeDark and FadeClia only set the direction and the rate. Update
 * then moves the colour a share of the remaining gap each frame, about rate × deltaTime.
 */
using UnityEngine;
using UnityEngine.UI;

public class Fading2V : MonoBehaviour
{
    public float _flashTimeEnd; //A multiplier for the fade in and out times of flashes.             
    public Color FlashColour;

    private RawImage _fadeImag;
    public bool _feiding; // true закраска false просвет

    void Start()
    {
        _fadeImag = GetComponent<RawImage>();
        _fadeImag.color = FlashColour;
        _feiding = false;
    }
    void Update()
    {
        if (_feiding == true)
        {
            _fadeImag.color = Color.Lerp(_fadeImag.color, FlashColour,
                   _flashTimeEnd * Time.deltaTime);
        }
        else
        {
            _fadeImag.color = Color.Lerp(_fadeImag.color, Color.clear,
                        _flashTimeEnd * Time.deltaTime);
        }
    }

    public void FadeDark(float speedark)
    {
        if (_feiding == false)
        {
            _flashTimeEnd = speedark;
            _feiding = true;
        }
    }
    public void FadeClia(float speedcli)
    {
        if (_feiding == true)
        {
            // Snaps to full FlashColour first, so a fade-out called right after FadeDark still
            // starts from opaque.
            _fadeImag.color = FlashColour;
            _flashTimeEnd = speedcli;
            _feiding = false;
        }
    }
}
