/*
 * Shows entry texNomber of Leng_select's current text table in a child Text, refreshed every frame
 * so that language switches appear at once.
 */
using UnityEngine;
using UnityEngine.UI;

public class TextId : MonoBehaviour
{
    public int texNomber; 
    private Text _textM;
    void Start()
    { 
        _textM = GetComponentInChildren<Text>();
    }
    void Update()
    {
        _textM.text = string.Empty + Leng_select._langQestTextInfo[texNomber];
    }
}
