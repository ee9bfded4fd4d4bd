/*
 * Chases the player and ends the game on contact, switching the level music as the chase starts
 * and stops. Each frame the distance to the player is tested against _killDistance first, then
 * _lookDistance. Inside the first, the player is marked dead and game over opens once. Inside the
 * second, the monster turns to the player and walks at _speed. Beyond both, calm music returns.
 */
using UnityEngine;

public class EnemyMonstrMove1 : MonoBehaviour
{
    public bool _fonariklook;
    [Tooltip("с какого расстояния видит игрока")]
    public float _lookDistance = 8;
    [Tooltip("с какого расстояния ловит игрока")]
    public float _killDistance = 1;
    public float _speed = 2.5f;
    private Transform _player;
    private ALLAudio _alladio;
    private Menu _menu;
    bool _hunt;
    bool _kill;

    void Start()
    {
        _player = GameObject.FindGameObjectWithTag("Player").transform;
        _alladio = GameObject.Find("MUSIK_LEVEL").GetComponentInChildren<ALLAudio>();
        _menu = GameObject.Find("All MENU").GetComponent<Menu>();
    }

    void Update()
    {
        // The flag is cleared after one skipped frame, so it holds the monster still only while
        // something sets it every frame.
        if (_fonariklook) // фонарь держит монстра
        {
            _fonariklook = false;
            return;
        }
        float _plaerDistanse = Vector3.Distance(transform.position, _player.position);
        if (_plaerDistanse <= _killDistance)
        {
            if (!_kill) // ловит только один раз
            {
                _kill = true;
                FPSCharControlerPlayer._playerdead = true;
                _menu.MGameOver();
            }
        }
        else if (_plaerDistanse <= _lookDistance)
        {
            if (!_hunt)
            {
                _hunt = true;
                _alladio.audioDangeros = true;
                _alladio.DengClip();
            }
            transform.LookAt(_player);
            transform.Translate(Vector3.forward * _speed * Time.deltaTime);
        }
        else if (_hunt)
        {
            _hunt = false;
            _alladio.audioDangeros = false;
            _alladio.DengClip();
        }
    }
}
