/*
 * Holds game-wide settings and progress in static fields that other classes, such as SaveLoad,
 * read and write directly.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Characters.FirstPerson;

/// <summary>
/// сохранения игры
/// </summary>

public class AllScore : MonoBehaviour
{
    public static int LangSel;
    public static bool _newGame;
    public static bool[] _booltmtLevel = new bool[4];
    public static int _LevelIndex;
    public static int _hourLevel;
    public static int _tmtLevel;
    public static float _moseSpeed = 4;
    public static bool _moseInvers;
    public static bool _сrouCtr;
    public static int _leveltimeKey;
    public static bool[] _levelComplit;

    /// <summary>
    /// Clears only progress values. Language, mouse, crouch, _newGame and _levelComplit keep their
    /// values. The existing _booltmtLevel array is cleared in place, so every holder of that
    /// reference sees the reset.
    /// </summary>
    public static void AllResset()
    {

        _LevelIndex = 0;
        _hourLevel = 0;

        for (int i = 0; i < _booltmtLevel.Length; i++)
        {
            _booltmtLevel[i] = false;
        }
        _leveltimeKey = 0;
        _tmtLevel = 0;


    }

}
