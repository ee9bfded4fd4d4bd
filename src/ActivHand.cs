/*
 * Chooses which one of four cursor objects to show each frame from static flags. Update copies the
 * flags into the instance fields for viewing and turns the crosshair flag on only when the hand,
 * lock and F-key flags are all false. ActiveKursor then switches the objects on and off.
 */
using UnityEngine;

public class ActivHand : MonoBehaviour
{
    public GameObject _handActive;
    public GameObject _zamok;
    public GameObject _Pricel;
    public GameObject _FKey;
    private GameObject ort;
    public static bool _BoolHActive;
    public static bool _BoolZamok;
    public static bool _BoolPricel;
    public static bool _BoolFKey;
    public bool H;
    public bool Z;
    public bool P;
    public bool FK;

    // Use this for initialization
    void Start()
    {
        ort = _handActive;
        _Pricel.SetActive(true);
    }

    void Update()
    {
        H = _BoolHActive;
        Z = _BoolZamok;
        P = _BoolPricel;
        FK = _BoolFKey;
        // The crosshair flag is derived here, so any value set on it from outside is replaced each
        // frame.
        if (_BoolHActive || _BoolZamok || _BoolFKey)
        {
            _BoolPricel = false;
        }
        else
        {
            _BoolPricel = true;
        }
        ActiveKursor();
    }

    public void switchKursor()
    {
        _handActive.SetActive(false);
        _zamok.SetActive(false);
        _Pricel.SetActive(false);
        _FKey.SetActive(false);
    }

    /// <summary>
    /// Each true flag first hides all four objects, so a later check overrides an earlier one. With
    /// the hand and lock flags both true, only the lock shows. The effective priority is F-key,
    /// then lock, then hand.
    /// </summary>
    void ActiveKursor()
    {
        if (_BoolHActive)
        {
            switchKursor();
            _handActive.SetActive(true);
        }
        else { _handActive.SetActive(false); }
        if (_BoolZamok)
        {
            switchKursor();
            _zamok.SetActive(true);
        }
        else { _zamok.SetActive(false); }

        if (_BoolFKey)
        {
            switchKursor();
            _FKey.SetActive(true);
        }
        else { _FKey.SetActive(false); }

        if (_BoolPricel)
        {
            switchKursor();
            _Pricel.SetActive(true);
        }
        else { _Pricel.SetActive(false); }
    }
}
