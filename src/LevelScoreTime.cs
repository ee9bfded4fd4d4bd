/*
 * Shows the completed hours over the level's total hour count, from AllScore._hourLevel and
 * ZadanieLevel._alltimeGame, refreshed every frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelScoreTime : MonoBehaviour
{
    private Text _nightHourtext;
    void Start()
    {
        _nightHourtext = GetComponent<Text>();
    }
    void Update()
    {
        _nightHourtext.text = "<color=orange>" + AllScore._hourLevel + 
            "</color>/<color=orange>" + ZadanieLevel._alltimeGame + "</color>";
    }
}
