/*
 * Runs a level as a sequence of timed hours, indexed by tmt, with one hour per _timeSpeed entry.
 * For each hour Zaderj places the player at the spawn point, scatters that hour's KeyNight items,
 * enemies, screamers and two room keys, and starts the clock. Secundum then advances a game-second
 * timer from 0 to 3599 and copies in the collected count. Update ends the hour on success when the
 * count matches the target, or restarts the same hour when time runs out. After the last hour,
 * Menu.GameEnd is called.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class ZadanieLevel : MonoBehaviour
{
    //данные вермени суток длительгость
    [Tooltip("за сколько минут пройдет реальный час")]
    public int[] _timeSpeed;
    public bool[] booltimeNight;
    public float _startTime; // сначала время цикла
    //параметры появления монстра
    [Space(20)]
    private Transform _player;
    public GameObject _spaunPlayerPoint;
    private CameraFPS _camfps;
    private Menu _menu;
    /// <summary>
    /// Static copy of AllScore._leveltimeKey, refreshed in Secundum and compared with the hour's
    /// target in Update.
    /// </summary>
    public static int _getKey; // сколько получено Деталей 

    //параметры префаба Деталей
    // сколько понаровлять Деталей каждый час в ночьи
    [Tooltip("сколько Деталей генерируется каждый час")]
    public int[] _keyZNTime = new int[2];
    [Tooltip("префаб Деталей")]
    public GameObject _prefabKeyNight;
    private GameObject[] _keySpounPoint;
    //параметры префаба монстров
    [Space(20)]
    // сколько противником каждый час
    [Tooltip("сколько противником каждый час")]
    public int[] _enemTime = new int[2];
    [Tooltip("префаб монстров")]
    public Transform _prefEnemy;
    private GameObject[] _enemylevel;
    private GameObject[] _spEnemyPoint;
    private bool[] _spEnemBool;
    //параметры префаба Скримеров
    [Space(20)]
    [Tooltip("префаб Скримеров")]
    public int[] _scrimerTime; // сколько понаровлять Скримеров каждый час в ночьи
    public GameObject _scrimerPref;
    private GameObject[] _scrimSpPoint;
    bool[] _scrimboolPoint;
    int keyRecd;
    private ALLAudio _alladio;
    public bool _chimeOk;

    //информация
    public GameObject _keyRoom1v;
    public GameObject _keyRoom2v;
    public GameObject[] _pointKeyRoom1v;
    public GameObject[] _pointKeyRoom2v;
    private Text _textTime;
    private Text _colKey;
    private Text _textInfo;
    bool[] _sppointacup;
    public int tmt;
    bool _startCecundum;
    private Fading2V _faiding;
    private Scene _scene;
    private SaveLoad _saveLoad;
    bool _levelPlus;
    public static int _alltimeGame;
    public int tm;

    void Start()
    {
        _alladio = GameObject.Find("MUSIK_LEVEL").GetComponentInChildren<ALLAudio>();
        _menu = GameObject.Find("All MENU").GetComponent<Menu>();
        _saveLoad = GameObject.Find("INVENTAR").GetComponent<SaveLoad>();
        _faiding = GameObject.Find("FadeImag").GetComponent<Fading2V>();
        _player = GameObject.FindGameObjectWithTag("Player").transform;
        _camfps = _player.GetComponent<CameraFPS>();
        _spaunPlayerPoint = GameObject.Find("SpaunPlayerPoint");
        _textTime = GameObject.Find("Timer_Text").GetComponent<Text>();
        _colKey = GameObject.Find("KeyRecd_Text").GetComponent<Text>();
        _textInfo = GameObject.Find("QText").GetComponent<Text>();
        _spEnemyPoint = GameObject.FindGameObjectsWithTag("WayPoint");
        _keySpounPoint = GameObject.FindGameObjectsWithTag("KeySpPoint");
        _scrimSpPoint = GameObject.FindGameObjectsWithTag("Scrim_Point");

        _textInfo.enabled = false;
        _scene = SceneManager.GetActiveScene();
        // booltimeNight takes the same array object as AllScore._booltmtLevel, so marking an hour
        // done writes to both; the hour index is resumed from AllScore._tmtLevel.
        booltimeNight = AllScore._booltmtLevel;
        tmt = AllScore._tmtLevel;

        // Zaderj runs here without delay and indexes the per-hour arrays with tmt, so the resumed
        // tmt must be below their lengths.
        Zaderj();
        _saveLoad.SaveParametr();
        _chimeOk = false;
        ChimeHour();

        _alltimeGame = _timeSpeed.Length;
    }
    void Update()
    {

        if (tmt < _timeSpeed.Length)
        {
            // Success: the clock is not past 3599, the hour is not yet done, and the collected
            // count equals the target exactly. This branch does not check _startCecundum, so it is
            // tested even between hours.
            if (_startTime <= 3599 &&    //если секунды дошли до стартовее 
            booltimeNight[tmt] == false
            && _keyZNTime[tmt] == _getKey)
            {
                // Menu.Update writes its own _timing to Time.timeScale each frame; that replaces
                // this zero and lets the 5-second Invoke below run.
                Time.timeScale = 0;
                _faiding.FadeDark(1.5f);

                _startTime = 0; _startCecundum = false;
                booltimeNight[tmt] = true;
                AllScore._booltmtLevel[tmt] = true;
                // The hour counters advance before ChimeHour is called, so the chime plays for the
                // new hour.
                AllScore._hourLevel++;
                tmt++;
                AllScore._tmtLevel = tmt;
                _chimeOk = false;

                ChimeHour();
                AllScore._leveltimeKey = 0;

                _getKey = 0; _startTime = 0;

                _enemylevel = GameObject.FindGameObjectsWithTag("Enemy");
                for (int i = 0; i < _enemylevel.Length; i++)
                {
                    Destroy(_enemylevel[i]);
                }
                KeyRoomDestroy();
                // After the last hour no new hour is set up; the next Update sees tmt at the end
                // and starts the game-end fade.
                if (tmt < _timeSpeed.Length)
                {
                    Invoke("Zaderj", 5f);
                }
            }
            else if (_startTime >= 3599 && booltimeNight[tmt] == false
            && _keyZNTime[tmt] != _getKey && _startCecundum == true)
            {
                _startTime = 0;
                _faiding.FadeDark(1.5f);

                Time.timeScale = 0;
                _camfps.enabled = false;
                FPSCharControlerPlayer.stopkrik = true;
                FPSCharControlerPlayer._playerdead = true;
                _startCecundum = false;
                _chimeOk = false;

                ChimeHour();

                _enemylevel = GameObject.FindGameObjectsWithTag("Enemy");

                for (int i = 0; i < _enemylevel.Length; i++)
                {
                    Destroy(_enemylevel[i]);
                }
                AllScore._leveltimeKey = 0;
                KeyRoomDestroy();
                Time.timeScale = 1;
                Invoke("RestsrtHoure", 4f);
            }

            if (_startCecundum == true)
            {
                Secundum();
            }
        }
        else if (_levelPlus == false) //если уровни закончилась
        {
            _levelPlus = true;
            _faiding.FadeDark(1f);
            Invoke("GameAllEnd", 3f);
        }
    }
    //запускается каждый новый цикл дня и ночи
    void SpreadKey(int Nightkey)
    {
        // Places keys at random, distinct KeySpPoint objects until the count reaches Nightkey, and
        // KeyNight objects already in the scene count toward it. The do-while places at least one
        // key: with a target of 3 and 2 keys present, one is added, and with 5 present, one is
        // still added. Each point takes one key per call, so the points must cover the keys still
        // needed or the loop cannot end.
        int numPoint = _keySpounPoint.Length;
        _sppointacup = new bool[numPoint];
        GameObject[] _keycharl = GameObject.FindGameObjectsWithTag("KeyNight");
        int cont = _keycharl.Length;
        do
        {
            int randpoint = Random.Range(0, _keySpounPoint.Length);
            GameObject _point = _keySpounPoint[randpoint];
            if (_sppointacup[randpoint] == false)
            {
                GameObject key = Instantiate(_prefabKeyNight,
                   _point.transform.position, _point.transform.rotation);
                key.transform.parent = _point.transform;
                _sppointacup[randpoint] = true;
                cont++;
            }
        } while (cont < Nightkey);
    }

    //задрежка
    void Zaderj()
    {
        // Sets up the current hour. It restores time, clears the fade, moves the player to the
        // spawn point, and spawns this hour's keys, enemies, screamers and room keys. It then
        // clears the collected count, saves and starts the clock.
        Time.timeScale = 1;
        _faiding.FadeClia(1.5f);
        _player.position = new Vector3(_spaunPlayerPoint.transform.position.x,
        _spaunPlayerPoint.transform.position.y,
        _spaunPlayerPoint.transform.position.z);
        SpreadKey(_keyZNTime[tmt]);
        EnemySpounNight(_enemTime[tmt]);
        ScrimSpoun(_scrimerTime[tmt]);
        KeyRoomRest();
        AllScore._leveltimeKey = 0;
        _saveLoad.SaveParametr();
        _startCecundum = true;
    }
    /// <summary>
    /// Restarts the failed hour. Unlike Zaderj it spawns no screamers, and it re-enables the camera
    /// and clears the dead flag set on failure.
    /// </summary>
    void RestsrtHoure()
    {
        _faiding.FadeClia(1.5f);
        Time.timeScale = 1;

        FPSCharControlerPlayer.stopkrik = true;
        FPSCharControlerPlayer._playerdead = false;
        AllScore._leveltimeKey = 0;
       
        _player.position = new Vector3(_spaunPlayerPoint.transform.position.x,
        _spaunPlayerPoint.transform.position.y,
        _spaunPlayerPoint.transform.position.z);

        SpreadKey(_keyZNTime[tmt]);
        EnemySpounNight(_enemTime[tmt]);
        KeyRoomRest();
        _startCecundum = true;
        _camfps.enabled = true;
    }
    //выделяет дни удала играть жадвить переключить ночь
    void Secundum()
    {

        // The factor uses integer division. A _timeSpeed of 5 gives 3600/300 = 12, so an hour
        // lasts 5 real minutes; 7 gives 8 instead of 8.57, so the hour lasts 7.5 minutes. Values
        // above 60 give 0 and stop the clock, and 0 throws.
        _startTime += Time.deltaTime
                * (3600 / (_timeSpeed[tmt] * 60));

        //вывод на экран время 
        int _spoled = (int)_startTime;
        // Shown as a countdown from 59:59: at a _startTime of 125, 59 − 2 = 57 minutes and 59 − 5
        // = 54 seconds give 57:54.
        string _minut = ((59 - _spoled / 60)).ToString("D2");
        string _sekundum = (59 - _spoled % 60).ToString("D2");
        _textTime.text = string.Empty + _minut + ":" + _sekundum;

        _getKey = AllScore._leveltimeKey; // получаем сколько детали подобрали

        _colKey.text = _getKey + "/" + _keyZNTime[tmt];
    }

    //заспаун монстра
    void EnemySpounNight(int NightTime)
    {
        // Works like SpreadKey but uses a while loop, so a count of 0 spawns nothing. The public
        // tm is the loop counter and is reset to 0 afterwards. Enemies are not parented to their
        // points.
        int numPoint = _spEnemyPoint.Length;
        _spEnemBool = new bool[numPoint];
        while (tm < NightTime)
        {
            int randpoint = Random.Range(0, _spEnemyPoint.Length);
            GameObject _point = _spEnemyPoint[randpoint];
            if (_spEnemBool[randpoint] == false)
            {
                Instantiate(_prefEnemy,
                   _point.transform.position, _point.transform.rotation);

                _spEnemBool[randpoint] = true;
                tm++;
            }
        }
        tm = 0;

    }
    /// <summary>
    /// Counts from 0, but the do-while still spawns one screamer when NightScrimer is 0; each
    /// screamer is parented to its Scrim_Point.
    /// </summary>
    void ScrimSpoun(int NightScrimer)
    {
        int numPoint = _scrimSpPoint.Length;
        _scrimboolPoint = new bool[numPoint];


        int cont = 0;
        do
        {
            int randpoint = Random.Range(0, _scrimSpPoint.Length);
            GameObject _point = _scrimSpPoint[randpoint];
            if (_scrimboolPoint[randpoint] == false)
            {
                GameObject scrim = Instantiate(_scrimerPref,
                   _point.transform.position, _point.transform.rotation);
                scrim.transform.parent = _point.transform;
                _scrimboolPoint[randpoint] = true;
                cont++;
            }
        } while (cont < NightScrimer);
    }
    private void GameOver()
    {
        _scene = SceneManager.GetActiveScene();
        SceneManager.LoadScene(_scene.name);
    }
    private void NextLevel()
    {
        _menu.NextLevel();
    }
    private void GameAllEnd()
    {
        _menu.GameEnd();
    }

    public void ChimeHour()
    {
        // Plays ClockChime with the hour number for hours 0 to 5, once per reset of _chimeOk; any
        // other hour plays nothing but still sets the flag.
        if (_chimeOk == false)
        {
            switch (AllScore._hourLevel)
            {
                case 0: _alladio.ClockChime(0);

                    break;
                case 1: _alladio.ClockChime(1);

                    break;
                case 2: _alladio.ClockChime(2);

                    break;
                case 3: _alladio.ClockChime(3);

                    break;
                case 4: _alladio.ClockChime(4);

                    break;
                case 5: _alladio.ClockChime(5);

                    break;
            }
            _chimeOk = true;
        }
    }

    void KeyRoomRest()
    {
        // One room key of each type goes to a random point from its own list and is parented to
        // that point; KeyRoomDestroy later removes every object tagged Key Room.
        GameObject _keyroom1P = _pointKeyRoom1v[Random.Range(0, _pointKeyRoom1v.Length)];
        GameObject key1v = Instantiate(_keyRoom1v,
                   _keyroom1P.transform.position, _keyroom1P.transform.rotation);
        key1v.transform.parent = _keyroom1P.transform;


        GameObject _keyroom2P = _pointKeyRoom2v[Random.Range(0, _pointKeyRoom2v.Length)];
        GameObject key2v = Instantiate(_keyRoom2v,
                   _keyroom2P.transform.position, _keyroom2P.transform.rotation);
        key2v.transform.parent = _keyroom2P.transform;


    }
    void KeyRoomDestroy()
    {
        GameObject[] _keyroom = GameObject.FindGameObjectsWithTag("Key Room");
        if (_keyroom != null)
        {
            for (int i = 0; i < _keyroom.Length; i++)
            {
                Destroy(_keyroom[i]);
            }
        }
    }
}
