/*
 * Keeps a static language code and the matching text table in step with AllScore.LangSel. Awake
 * turns a stored 0 into 1 for a Russian system language and 2 otherwise, and writes the choice
 * back to AllScore. Update rereads LangSel each frame, so RULang, USLang or any other change swaps
 * _langQestTextInfo, which TextId and TextMeshId index. A code other than 1 or 2 leaves the table
 * unchanged.
 */
using UnityEngine;

public class Leng_select : MonoBehaviour
{
    public int ty;
    public static int _langSelekt;
    public static string[] _langQestTextBig;
    public static string[] _langQestTextSmall;
    public static string[] _langQestTextInfo;
    private void Awake()
    {
        _langSelekt = AllScore.LangSel;
        if (AllScore.LangSel == 0)
        {
            if (Application.systemLanguage == SystemLanguage.Russian)
            {
                _langSelekt = 1;
                AllScore.LangSel = 1;
            }
            else
            {
                _langSelekt = 2;
                AllScore.LangSel = 2;
            }
        }
        else
        {
            _langSelekt = AllScore.LangSel;
        }

        SelectLang();
    }
    /// <summary>
    /// ty holds the code from before this frame's reread.
    /// </summary>
    void Update()
    {
        ty = _langSelekt;
        _langSelekt = AllScore.LangSel;
        SelectLang();
    }
    public static void SelectLang()
    {
        switch (_langSelekt)
        {
            //код русского языка
            case 1: _langQestTextInfo = TextRU.RemText;

                break;
            //код английского языка
            case 2: _langQestTextInfo = TextUS.RemText;
                break;
        }
    }

    public static void USLang()
    {
        _langSelekt = 2;
        AllScore.LangSel = 2;
        SelectLang();
    }
    public static void RULang()
    {
        _langSelekt = 1;
        AllScore.LangSel = 1;
        SelectLang();
    }
}
