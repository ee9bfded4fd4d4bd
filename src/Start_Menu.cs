/*
 * Start-menu buttons without fades. A new game resets AllScore and loads build index 1 at once,
 * and loading reads the saved parameters and opens the stored level index.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Start_Menu : MonoBehaviour
{
    private Leng_select _langsel;
    private SaveLoad _saveLo;

    void Start()
    {          
        _saveLo = GameObject.Find("INVENTAR").GetComponent<SaveLoad>();        
    }
    void Update()
    { 
        
    }
    public void StartNEWGame()
    {
        AllScore.AllResset();
        SceneManager.LoadScene(1);
        Cursor.visible = false;
    }

     public void LoadGame()
    {
        _saveLo.LaodParametr();
        // A _LevelIndex of 0 loads build index 0, which Menu treats as the start menu.
        SceneManager.LoadScene(AllScore._LevelIndex);
    }

    //код языка
    public void RuSel()
    {
        Leng_select.RULang();
    }
    public void USSel()
    {
        Leng_select.USLang();
    }

}
