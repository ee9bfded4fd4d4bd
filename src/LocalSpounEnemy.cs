using System.Collections; using System.Collections.Generic; using UnityEngine;

public class LocalSpounEnemy : MonoBehaviour {

   public int _enemColl; // колицество существующих объектов

   public GameObject _prefEnemy;// объект котырый будет создаваться

    public GameObject [] _spEnemyPoint; // поинты где будут создоватся новые дабавленные объекты

    private bool[] _spEnemBool;// если обьект был создоват по этому панту то булеан будет положителди и объкты не будут создоватся при равности пантов 

    /// <summary>
    /// Count of enemies spawned so far. It is never reset, so spawning happens once per component.
    /// </summary>
    int tm;

    void Start () {

        EnemySpounNight();

    }
	

    void Update () {
		
    }

    void EnemySpounNight() // спавн енеми в ночи
    { 
        int _spEnCount = _spEnemyPoint.Length; // колицество пунктов

        _spEnemBool = new bool[_spEnCount];// создаем копию пунктов и созадем масив буленов которые будут описовать какие пункты будут использоватся для спавна

        // Spawns the smaller of _enemColl and the point count, one enemy per distinct point. For
        // example, 5 points and _enemColl 3 gives 3 spawns.
        while(tm < _enemColl && tm < _spEnCount)
        {


            // Points are picked at random. A used point is skipped and the loop picks again until
            // enough free points are hit.
            int ng = Random.Range(0, _spEnemyPoint.Length);
            Transform NgStaf = _spEnemyPoint[ng].transform;

            // здесь он делает проверку если тот пункт где будет создаватся новый бот уже использоется то он перезапускаетс

            if (!_spEnemBool[ng])
            {
                Instantiate(_prefEnemy, NgStaf.position, NgStaf.rotation);
                _spEnemBool[ng] = true;
                tm += 1;
            }

        }
    }


}
