/*
 * Mouse look: horizontal mouse movement turns this object around Y, and vertical movement pitches
 * the main camera, held between min and max degrees.
 */
using UnityEngine;
using UnityEngine.UI;

public class CameraFPS : MonoBehaviour
{
    public Transform _player;
    public Camera cam;
    public float speed = 10.0f;
    public float smooth = 1.4f;
    public float min = -60f;
    public float max = 75f;
    Vector3 final;
    Vector3 _Playerfinal;
    Vector3 camFinel;
    Slider _slider;
    public static bool _invetmouse = false;

    // Use this for initialization
    void Start()
    {
        cam = Camera.main;
        // DeltaAngle turns a reading such as 350 into -10, so the clamp range works.
        camFinel = new Vector3(Mathf.DeltaAngle(0, cam.transform.localEulerAngles.x), 0, 0);
        _Playerfinal = new Vector3(0, transform.localEulerAngles.y, 0);
    }

    void Update()
    {
        Vector2 mouse = new Vector2(Input.GetAxis("Mouse X"), Input.GetAxis("Mouse Y"));
        // The speed is read from AllScore every frame, so the inspector value is overwritten.
        speed = AllScore._moseSpeed;

        // Mathf.Lerp clamps its factor to 1, so with smooth at 1.4 the angle jumps straight to its
        // target.
        _Playerfinal.y = Mathf.Lerp(_Playerfinal.y, _Playerfinal.y + mouse.x * speed, smooth);//поворачиваем героя вокруку
        transform.localEulerAngles = _Playerfinal;

        if (!_invetmouse) { camFinel.x = Mathf.Lerp(camFinel.x, camFinel.x - mouse.y * speed, smooth); }
        else
        {
            camFinel.x = Mathf.Lerp(camFinel.x,
            camFinel.x + mouse.y * speed, smooth);
        }
        camFinel.x = Mathf.Clamp(camFinel.x, min, max);
        cam.transform.localEulerAngles = camFinel;
    }
}
