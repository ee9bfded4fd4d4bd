/*
 * Animates either a hinged door or a sliding drawer, which moves only when the matching flag in
 * InventDoorKeys is set. TakePredmet calls Reaction each frame its view ray hits this collider. On
 * E, ZamokOk updates the ActivHand flags. If the door is unlocked, Reaction starts the open or
 * close coroutine, chosen from _open, playing clip 0 to open or clip 1 to close. Counter i records
 * progress, so closing retraces opening. Trigger contacts halt motion midway and set _open so the
 * next press goes the other way.
 */
using System.Collections; using System.Collections.Generic; using UnityEngine;

public class SkaffDoorOpen : MonoBehaviour {


    [Tooltip("Отметить если вешаеться на дверь")]
    public bool _door;

    [Tooltip("на сколько выдвенуть ящик по оси Z")]
    public float _positionLeght = 0.5f; 

    [Tooltip("открыть в другую сторону")]
    public bool _invertDoor;

    [Tooltip("Угол поворота Двери")]
    public int _angldoor = 90; 

    public bool _XRotate;

    [Tooltip("скорость с каторой выдвигается ящик")]
    public float _speed = 7f;

    public bool _xPosition;

    private AudioSource _asurs;

    public AudioClip[] _audioClip;

    /// <summary>
    /// Progress shared by all four coroutines: degrees turned for a door, distance moved for a
    /// drawer. It is never reset, so a new coroutine resumes from wherever a stopped one left off.
    /// </summary>
    private float i;
    private bool _caratuneStop;
    private bool _open; // открыта ли дверь полностью
    private bool _opennow; // открыта ли двери сейчас

    private bool _openfalse;
    private bool _closeFalse;

    /// <summary>
    /// Must be a valid index into InventDoorKeys.keys, since ZamokOk reads it on every E press.
    /// </summary>
    public int ZamokIndex;
    bool doorActiv;

    /// <summary>
    /// Uses this object's AudioSource, else the nearest one found through parents. Reaction plays
    /// clips on it, so one must exist and _audioClip needs at least two entries.
    /// </summary>
    void Start () {
        _asurs = GetComponent<AudioSource>();

        if (!_asurs)
        {
            _asurs = GetComponentInParent<AudioSource>();
        }

    }
	
    /// <summary>
    /// Роверка сработало дейсигие с дверью или нет
    /// </summary>
    public void ZamokOk()
    {
        // Unlocked sets _BoolHActive, clears _BoolZamok and allows movement. Locked does the
        // reverse, and doorActiv stays false, so Reaction moves nothing.
        if (InventDoorKeys.keys[ZamokIndex] == true)
        {
            ActivHand._BoolHActive = true;
            doorActiv = true;
            ActivHand._BoolZamok = false;
        }
        else
        {
            ActivHand._BoolHActive = false;
            ActivHand._BoolZamok = true;
            doorActiv = false;
        }
    }

    /// <summary>
    /// Открытие и закрытие дверей
    /// </summary>
    public void Reaction()
    {
        // Only the frame E goes down counts, so holding E does not restart a coroutine every
        // frame.
        if(Input.GetKeyDown(KeyCode.E))
        {

            ZamokOk();

            if (doorActiv == true)
            {

                if (_door == true)
                {
                    if (_open == true)
                    {
                        // Starting one coroutine and stopping the other by name halts a motion
                        // still in progress. Both read the same i, so the door swings back from
                        // its current angle.
                        StartCoroutine("CloseDoor");
                        StopCoroutine("OpenDoor");
                        _asurs.PlayOneShot(_audioClip[1]);
                    }
                    else
                    {
                        StartCoroutine("OpenDoor");
                        StopCoroutine("CloseDoor");
                        _asurs.PlayOneShot(_audioClip[0]);
                    }
                }
                else
                {
                    // Drawers share the _open flag but move with the position-based coroutines.
                    if (_open == true)
                    {
                        _asurs.PlayOneShot(_audioClip[1]);
                        StartCoroutine("Closejshik");
                        StopCoroutine("Openjshik");

                    }
                    else
                    {
                        _asurs.PlayOneShot(_audioClip[0]);
                        StartCoroutine("Openjshik");
                        StopCoroutine("Closejshik");

                    }

                }
                
            }
        }
    }
   

    /// <summary>
    /// Any collider entering stops the current motion. For a door, _opennow gives the direction: it
    /// is set by each opening step and cleared when closing starts. _open is set so the next E
    /// press reverses. For a drawer, only opening is stopped and it is marked open; a closing
    /// drawer keeps moving.
    /// </summary>
    private void OnTriggerEnter(Collider other)
    {
        if (_door == true)
        {
            if (_opennow == true)
            {
                StopCoroutine("OpenDoor");
                _caratuneStop = true;
                _open = true;
            }
            else // если даверь закрыта
            {
                StopCoroutine("CloseDoor");
                _caratuneStop = true;
                _open = false;

            }
        }
        else
        {
            StopCoroutine("Openjshik");
            _caratuneStop = true;
            _open = true;
        }
    }


    /// <summary>
    /// Repeats the halt on every physics step while a DragDrop-tagged object stays inside. For a
    /// door, whichever coroutine E restarts is stopped again at the next step; a drawer can still
    /// close.
    /// </summary>
    private void OnTriggerStay(Collider other)
    {
        if (other.tag == "DragDrop")
        {


            if (_door == true)
            {
                if (_opennow == true)
                {
                    StopCoroutine("OpenDoor");
                    _caratuneStop = true;
                    _open = true;
                }
                else // если даверь закрыта
                {
                    StopCoroutine("CloseDoor");
                    _caratuneStop = true;
                    _open = false;

                }
            }
            else
            {
                StopCoroutine("Openjshik");
                _caratuneStop = true;
                _open = true;
            }
        }
    }

    private void OnTriggerExit(Collider other)
    {
        _caratuneStop = false;

    }


    /// <summary>
    /// Moves 0.01 × _speed per frame, not scaled by frame time, along local X or Z until i reaches
    /// _positionLeght. With defaults of 0.07 per step and 0.5, the test comes before each step, so
    /// it takes 8 frames and travels 0.56.
    /// </summary>
    IEnumerator Openjshik()
    {
        while(i < _positionLeght)
        {
            i += 0.01f * _speed;
            if (_xPosition == true)
            {
                transform.Translate(new Vector3(0.01f * _speed, 0, 0));
            }
            else
            {
                transform.Translate(new Vector3(0, 0, 0.01f * _speed));
            }
            yield return null;
        }
        _open = true;
    }

    /// <summary>
    /// Undoes the same step until i falls to zero or below, bringing the drawer back along the path
    /// recorded in i.
    /// </summary>
    IEnumerator Closejshik()
    {
        while (i > 0)
        {
            i -= 0.01f * _speed;
            if (_xPosition == true)
            {
                transform.Translate(new Vector3(-0.01f * _speed, 0, 0));
            }
            else
            {
                transform.Translate(new Vector3(0, 0, -0.01f * _speed));
            }
            yield return null;
        }
        _open = false;

    }

    /// <summary>
    /// Turns _speed degrees per frame about local Y, or local X when _XRotate is set, with
    /// _invertDoor flipping the sign, until i reaches _angldoor. With defaults of 90 and 7, that is
    /// 13 frames and 91 degrees, since the last step overshoots.
    /// </summary>
    IEnumerator OpenDoor()
    {
      
        while (i < _angldoor)
        {
            // Set inside the loop, so a door already at its full angle leaves _opennow unchanged.
            _opennow = true;
            i += 1 * _speed;

            if (_XRotate == false)
            {
                if (_invertDoor == true)
                {
                    transform.Rotate(-Vector3.up * 1 * _speed);
                }
                else if (_invertDoor == false)
                {

                    transform.Rotate(Vector3.up * 1 * _speed);
                }
            }
            else
            {
                if (_invertDoor == true)
                {
                    transform.Rotate(-Vector3.right * 1 * _speed);
                }
                else if (_invertDoor == false)
                {
                    transform.Rotate(Vector3.right  * 1 * _speed);
                }
            }

            yield return null;
        }
        
        // _open is set only when the loop finishes by itself; a coroutine stopped midway leaves it
        // as the trigger code set it.
        _open = true;


    }


    /// <summary>
    /// Clears _opennow before moving, then turns the opposite way until i is zero or below, undoing
    /// the rotation recorded in i.
    /// </summary>
    IEnumerator CloseDoor()
    {
        _opennow = false;
        while (i > 0)
        {
            i -= 1 * _speed;

            if (_XRotate == false)
            {
                if (_invertDoor == true)
                {
                    transform.Rotate(Vector3.up * 1 * _speed);
                }
                else if (_invertDoor == false)
                {

                    transform.Rotate(-Vector3.up * 1 * _speed);
                }
            }
            else
            {
                if (_invertDoor == true)
                {
                    transform.Rotate(Vector3.right * 1 * _speed);
                }
                else if (_invertDoor == false)
                {
                    transform.Rotate(-Vector3.right * 1 * _speed);
                }
            }

            yield return null;
        }
        _open = false;

    }

}
