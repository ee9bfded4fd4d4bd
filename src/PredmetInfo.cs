/*
 * Sets this object's Text to the entry at index in Leng_select._langQestTextInfo.
 */
using UnityEngine;
using UnityEngine.UI;

public class PredmetInfo : MonoBehaviour
{
    public void looktext(int index)
    {
        GetComponent<Text>().text = Leng_select._langQestTextInfo[index];
    }
}
