/*
 * Copies the SliderMouse value into AllScore._moseSpeed every frame, so the stored speed follows
 * the slider.
 */
using UnityEngine;
using UnityEngine.UI;

public class SlidMouse : MonoBehaviour
{
    private Slider _slider;
    void Start()
    {
        _slider = GameObject.Find("SliderMouse").GetComponent<Slider>();
    }
    void Update()
    {
        AllScore._moseSpeed = _slider.value;
    }
}
