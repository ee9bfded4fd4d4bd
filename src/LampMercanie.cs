/*
 * Makes a lamp flicker by switching the point light and the lamp-colour object together each frame
 * from a random roll compared with speed. With speed 200 and revers off, rolls of 200 to 1999
 * light it, about 90% of frames. With revers on, it is lit about 10% of frames.
 */
using System.Collections; using System.Collections.Generic; using UnityEngine;

public class LampMercanie : MonoBehaviour {
    public GameObject Point_Lite;
    public GameObject _lampcolor;
    private int _rang;
    private AudioSource _ausurs;
    public bool revers;

    public int speed = 200;
	// Use this for initialization
	void Start () {

        _ausurs = GetComponent<AudioSource>();

    }
	
	// Update is called once per frame
	void Update () {

        // The integer Random.Range excludes its upper bound, so rolls run 0 to 1999. A speed of 0
        // or less keeps the lamp always on, or always off with revers; a speed above 1999 gives
        // the opposite.
        _rang = Random.Range(0, 2000);

        if (!revers)
        {
            reversOn();
        }
        else
        {
            reversOff();
        }



    }

    void reversOn()
    {
        if (_rang >= speed)
        {

            Point_Lite.SetActive(true);
            _lampcolor.SetActive(true);

        }
        else
        {
            Point_Lite.SetActive(false);
            _lampcolor.SetActive(false);
        }
    }

    void reversOff()
    {

        if (_rang >= speed)
        {

            Point_Lite.SetActive(false);
            _lampcolor.SetActive(false);

        }
        else
        {
            Point_Lite.SetActive(true);
            _lampcolor.SetActive(true);
        }
    }

}
