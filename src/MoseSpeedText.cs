/*
 * Shows the SliderMouse value in this Text every frame with one decimal place, so 3 is shown as
 * "3.0".
 */
using UnityEngine;
using UnityEngine.UI;

public class MoseSpeedText : MonoBehaviour
{
    Text text;
    private Slider _sl;
    void Start()
    {
        text = GetComponent<Text>();
        _sl = GameObject.Find("SliderMouse").GetComponent<Slider>();
    }
    void Update()
    {
        text.text = _sl.value.ToString("f1");
    }
}
