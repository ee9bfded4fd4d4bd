/*
 * Shows entry texNomber of Leng_select's current text table on a child TextMesh, refreshed every
 * frame.
 */
using UnityEngine;

public class TextMeshId : MonoBehaviour
{
    public int texNomber;
    private TextMesh _textM;
    void Start()
    {
        _textM = GetComponentInChildren<TextMesh>();
    }
    void Update()
    {
        _textM.text = string.Empty + Leng_select._langQestTextInfo[texNomber];
    }
}
