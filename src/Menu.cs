/*
 * Runs the menus and the pause state. Start finds each canvas under "All MENU" by path and sets
 * its visibility, and the button methods then show, hide and chain these canvases. Pausing works
 * through _timing, which Update copies into Time.timeScale every frame, muting effects in the
 * mixer whenever it is 0. Scene changes are paired with fades on the FadeImag Fading2V, and Invoke
 * delays let the screen darken before the next step. The settings controls are seeded from
 * AllScore after SaveLoad has loaded the parameters.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Audio;


public class Menu : MonoBehaviour
{
    public float _timing;
    public bool m_isPause;
    private GameObject _player;
    private FPSCharControlerPlayer _fpschar;

    public Canvas _gameOverConvas; //память меню
    private Canvas _qTextConvas;
    private Canvas _pauseCanvas;
    private Canvas _helpconvas;
    private Canvas _setingCanvas;
    private Canvas _startMenuConvas;
    private Canvas _fadeConvas;
    private Canvas _gameEndConvas;
    private Canvas _zadavieCanvas;

    //текущий язык
    private SaveLoad _saveLo;
    private Toggle _mouseinvertToggle;
    private Toggle _croC;
    private Leng_select _langsel;
    private Fading2V _faiding;
    private Scene _scene;

    public int scenNamber;
    private ALLAudio _alladio;

     public AudioMixer _mastmixer;
    void Start()
    { 
        // Each lookup here needs the named object in the scene; if one is missing, GameObject.Find
        // returns null and the chained GetComponent throws.
        _alladio = GameObject.Find("MUSIK_LEVEL").GetComponentInChildren<ALLAudio>(); 

        _gameEndConvas = GameObject.Find("All MENU/GAME_END").GetComponent<Canvas>();
        _gameEndConvas.enabled = false;
        _qTextConvas = GameObject.Find("All MENU/QEST_TEXT").GetComponent<Canvas>();
        _qTextConvas.enabled = true;
        _gameOverConvas = GameObject.Find("All MENU/GAME_OVER").GetComponent<Canvas>();
        _gameOverConvas.enabled = false;
        _pauseCanvas = GameObject.Find("All MENU/PAUSE_Convas").GetComponent<Canvas>();
        _pauseCanvas.enabled = false;
        _helpconvas = GameObject.Find("All MENU/HELPconvas").GetComponent<Canvas>();
        _helpconvas.enabled = false;
        _setingCanvas = GameObject.Find("All MENU/SETTINGS").GetComponent<Canvas>();
        _setingCanvas.enabled = false;
        _fadeConvas = GameObject.Find("All MENU/FADE_CONVAS").GetComponent<Canvas>();
        _fadeConvas.enabled = true;
        _zadavieCanvas = GameObject.Find("All MENU/ZADANIE_Canvas").GetComponent<Canvas>();
        _zadavieCanvas.enabled = false;

        _saveLo = GameObject.Find("INVENTAR").GetComponent<SaveLoad>();
        // Parameters are loaded before the toggles and the slider below are seeded from AllScore,
        // so the menu shows the stored settings.
        _saveLo.LaodParametr();
        Cursor.visible = false;
        _startMenuConvas = GameObject.Find("All MENU/START_MENU").GetComponent<Canvas>();
        _mouseinvertToggle = GameObject.Find("ToggleMouseINV").GetComponent<Toggle>();
        _croC = GameObject.Find("ToggleCrouch").GetComponent<Toggle>();
        GameObject.Find("SliderMouse").GetComponent<Slider>().value = AllScore._moseSpeed;

        if (AllScore._moseInvers == true)
        {
            _mouseinvertToggle.isOn = true;
        }
        else
        {
            _mouseinvertToggle.isOn = false;
        }

        if (AllScore._сrouCtr == true)
        {
            _croC.isOn = true;
        }
        else
        {
            _croC.isOn = false;
        }

        _faiding = GameObject.Find("FadeImag").GetComponent<Fading2V>();

        _player = GameObject.FindGameObjectWithTag("Player");
        // Without a Player-tagged object _fpschar stays null, and the pause and game-over paths
        // then call FindPlayer instead of switching player control.
        if (_player != null)
        {
            _fpschar = _player.GetComponent<FPSCharControlerPlayer>();
        }
        _timing = 1;

        _scene = SceneManager.GetActiveScene();
        // Build index 0 is the start menu: all panels are hidden except START_MENU, and the cursor
        // is shown.
        if (_scene.buildIndex == 0)
        {
            AllConvasFalse();
            _startMenuConvas.enabled = true;
            Cursor.visible = true;
        }
    }

    void Update()
    {
        _scene = SceneManager.GetActiveScene();
        scenNamber = _scene.buildIndex;

        if (Input.GetKeyDown(KeyCode.Escape)) // клавиша выхода из больной игры в меню
        {
            // Escape is ignored in scene 0 and while the game-over or game-end panel is up;
            // otherwise it flips m_isPause and MPouse applies the change.
            if (_scene.buildIndex != 0 && _gameOverConvas.enabled == false && _gameEndConvas.enabled == false)
            {
                m_isPause = !m_isPause;
                if (_fpschar == null)
                {
                    FindPlayer();
                }
                MPouse();
            }
        }
        // Time.timeScale is rewritten from _timing every frame, so a time scale set by another
        // script, such as ZadanieLevel's 0, lasts only until this runs again. Effects are muted
        // whenever _timing is 0.
        Time.timeScale = _timing;

        if (_timing == 0)
        {
            SFXMix(-80);
        }
        else
        {
            SFXMix(0);
        }

        if (Cursor.visible == false)
        {
            Cursor.lockState = CursorLockMode.Locked;
        }
        else
        {
            Cursor.lockState = CursorLockMode.None;
        }
    }
    /// <summary>
    /// Applies m_isPause, which callers flip first. Pausing mutes effects, shows the pause panel,
    /// turns off player control and sets _timing to 0. Resuming hides every panel and then
    /// re-enables the quest text. When no player was cached, only FindPlayer runs, so control is
    /// switched on the next call.
    /// </summary>
    public void MPouse()
    {
        if (m_isPause == true)
        {
            SFXMix(-80);
            _pauseCanvas.enabled = true;
            Cursor.visible = true;
            if (_fpschar != null)
            {
                _fpschar.OffPL();
            }
            else
            {
                FindPlayer();
            }
            _timing = 0;
        }
        else
        {
            _timing = 1;
            SFXMix(0);
            AllConvasFalse();
            _qTextConvas.enabled = true;
            Cursor.visible = false;
            if (_fpschar != null)
            {
                _fpschar.OnPL();
            }
            else
            {
                FindPlayer();
            }

        }
    }
    public void MGameOver()  //пауза выбраная в игре ставит на паузу
    {
        SFXMix(-80);
        AllConvasFalse();
        _gameOverConvas.enabled = true;
        Cursor.visible = true;

        _alladio.audioDangeros = false;
        _alladio.DengClip();

        if (_fpschar != null)
        {
            _fpschar.OffPL();
        }
        else
        {
            FindPlayer();
        }
        _timing = 0;
    }

    public void MRestartLevel()
    {
        SFXMix(0);
        AllConvasFalse();
        _fadeConvas.enabled = true;
        // FadeDark(1) followed at once by FadeClia(2) leaves _feiding false: the image snaps to
        // FlashColour and then fades out at rate 2. If _feiding was already true, FadeDark does
        // nothing and the result is the same.
        _faiding.FadeDark(1f);
        _faiding.FadeClia(2f);

        Cursor.visible = false;
        _gameOverConvas.enabled = false;
        _scene = SceneManager.GetActiveScene();
        // SceneManager.LoadScene completes on the next frame, so the lines after it still act on
        // the current scene's objects.
        SceneManager.LoadScene(_scene.name);
        _qTextConvas.enabled = true;
        FPSCharControlerPlayer._playerdead = false;
        if (_fpschar != null)
        {
            _fpschar.OnPL();
        }
        else
        {
            FindPlayer();
            _fpschar.OnPL();
        }
        _timing = 1;
    }
    public void BackMainMenu()
    {
        _saveLo.SaveParametr();

        SFXMix(-80);
        AllConvasFalse();

        _fadeConvas.enabled = false;
        _startMenuConvas.enabled = true;
        Cursor.visible = true;
        SceneManager.LoadScene(0);
        FPSCharControlerPlayer._playerdead = false;
        if (_fpschar != null)
        {
            _fpschar.OnPL();
        }

        _timing = 1;
    }
    /// <summary>
    /// This is the first stage of a new game. It resets and saves AllScore, darkens at rate 4, and
    /// after 2 seconds NewGameStartSc clears the fade and shows the task canvas. ContinNewGame then
    /// darkens again, and CononGm loads build index 1 two seconds later.
    /// </summary>
    public void StartNEWGame()
    {
        m_isPause = false;
        _fadeConvas.enabled = true;
        _faiding.FadeDark(4f);
        AllScore.AllResset();
        _saveLo.SaveParametr();
        // Invoke names the method by string and counts its delay in scaled time. Renaming
        // NewGameStartSc breaks the call without an error, and the delay stalls while _timing is
        // 0.
        Invoke("NewGameStartSc", 2f);
    }
    public void NewGameStartSc()
    {
        _faiding.FadeClia(1f);
        _zadavieCanvas.enabled = true;
    }
    
    public void ContinNewGame()
    {
        _faiding.FadeDark(2f);
        Invoke("CononGm", 2f);
    }
    void CononGm()
    {
        SFXMix(0);
        _timing = 1;
        _zadavieCanvas.enabled = false;
        _startMenuConvas.enabled = false;
        _qTextConvas.enabled = true;
        Cursor.visible = false;
        SceneManager.LoadScene(1);
    }
    

public void LoadGame()
    {
        _saveLo.LaodParametr();
        // A _LevelIndex of 0 after loading is treated as no saved level, and the button then does
        // nothing.
        if (AllScore._LevelIndex != 0)
        {
            SFXMix(0);
            AllConvasFalse();
            _fadeConvas.enabled = true;
            _faiding.FadeDark(4f);
            _saveLo.LaodParametr();
            Cursor.visible = false;
            Invoke("LoadGemeScen", 2f);
        }
    }
    public void LoadGemeScen()
    {
        m_isPause = false;
        _qTextConvas.enabled = true;
        _startMenuConvas.enabled = false;
        SceneManager.LoadScene(AllScore._LevelIndex);
    }
    public void HelpMenus()
    {
        _helpconvas.enabled = true;
    }
    public void Backmenu() // код отключения меню помощь
    {
        _pauseCanvas.enabled = false;
        _helpconvas.enabled = false;
    }
    public void SetingMenu()
    {
        _setingCanvas.enabled = true;
    }
    /// <summary>
    /// Hides the in-game panels and clears m_isPause; START_MENU, FADE_CONVAS and ZADANIE_Canvas
    /// are left as they are.
    /// </summary>
    private void AllConvasFalse() // все панели не видны мнею
    {
        _gameOverConvas.enabled = false;
        _pauseCanvas.enabled = false;
        _helpconvas.enabled = false;
        _setingCanvas.enabled = false;
        _qTextConvas.enabled = false;
        _gameEndConvas.enabled = false;
        m_isPause = false;
    }

    public void MouseInvert()
    {
        if (_mouseinvertToggle.isOn == true)
        {
            AllScore._moseInvers = true;
            CameraFPS._invetmouse = true;
        }
        else
        {
            AllScore._moseInvers = false;
            CameraFPS._invetmouse = false;
        }
    }
    public void  CrouchCH()
    {
        if (_croC.isOn == true)
        {
            AllScore._сrouCtr = true;
        }
        else
        {
            AllScore._сrouCtr = false;
        }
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
    /// <summary>
    /// Reloads the active scene by name and then saves; because the load finishes on the next
    /// frame, the save still runs in this scene.
    /// </summary>
    public void NextLevel()
    {
        _scene = SceneManager.GetActiveScene();
        SceneManager.LoadScene(_scene.name);
        _saveLo.SaveParametr();
    }
    private void FindPlayer()
    {
        _player = GameObject.FindGameObjectWithTag("Player");
        if (_player != null)
        {
            _fpschar = _player.GetComponent<FPSCharControlerPlayer>();
        }
    }
    /// <summary>
    /// Freezes play and shows the end panel; while that panel is up, Escape no longer toggles
    /// pause.
    /// </summary>
    public void GameEnd()
    {
        _timing = 0;
        _gameEndConvas.enabled = true;
        Cursor.visible = true;
    }
    public void ExitGame()
    {
        Application.Quit();
    }
    public void ReturntoGame()
    {
        // Button route to the same toggle as Escape, but it checks only the scene index and the
        // game-over panel.
        if (_scene.buildIndex != 0 && _gameOverConvas.enabled == false)
        {
            m_isPause = !m_isPause;
            if (_fpschar == null)
            {
                FindPlayer();
            }
            MPouse();
        }
    }
    public void CloseHelpMenu() // закрыть страницу
    {
        _helpconvas.enabled = false;
    }
    public void MusicMix(float MuVol)
    {
        // Both mixer calls set exposed parameters by name; every mute in this class is
        // SFXMix(-80), and 0 restores the level.
        _mastmixer.SetFloat("MusikVol", MuVol);
    }
    public void SFXMix(float sfxVol)
    {
        _mastmixer.SetFloat("SoundEffectVoll", sfxVol);
    }
}
