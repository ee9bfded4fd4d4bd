/*
 * Flashlight toggle and enemy detection. Once WiponThingHave.Fanaric is 1, L or the right mouse
 * button switches the light. While the light is on, a ray from the main camera flags the first
 * Enemy it hits as lit.
 */
using UnityEngine;

public class Fonarik : MonoBehaviour
{
    public bool _fonarik_light;
    public GameObject _fonarik;

    private RaycastHit shootHit;
    private EnemyMonstrMove1 enemymonst;
    public float lineR = 15;
    public float rKrug = 3;
    public LayerMask _lyerMask;

    // Use this for initialization
    void Start()
    {
        _fonarik_light = false;
        _fonarik.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        if (WiponThingHave.Fanaric == 1)
        {
            //Fonarik
            if (Input.GetKeyDown(KeyCode.L) && _fonarik_light || Input.GetKeyDown(KeyCode.Mouse1) && _fonarik_light)
            {
                _fonarik_light = false;
                OnOff();
            }
            else if (Input.GetKeyDown(KeyCode.L) && !_fonarik_light || Input.GetKeyDown(KeyCode.Mouse1) && !_fonarik_light)
            {
                _fonarik_light = true;
                OnOff();
            }
        }
        if (_fonarik_light)
        {
            // Ray normalizes its direction, so multiplying by lineR does not change the ray; its
            // range comes from the Raycast distance argument.
            Ray fonarikray = new Ray(Camera.main.transform.position, Camera.main.transform.forward * lineR);
            Debug.DrawRay(Camera.main.transform.position, Camera.main.transform.forward * lineR);
            if (Physics.Raycast(fonarikray, out shootHit, lineR))
            {
                if (shootHit.collider.tag == "Enemy")
                {
                    enemymonst = shootHit.collider.GetComponent<EnemyMonstrMove1>();
                    if (enemymonst != null)
                    {
                        Debug.Log("фонарь видно");
                        // This script only ever sets the flag to true and never clears it.
                        enemymonst._fonariklook = true;
                    }
                }
                else
                {
                    Debug.Log("Не видно");
                }
            }
        }
    }

    public void OnOff()
    {
        // The flashlight object is shown only when the light is on and WiponThingHave.Fanaric is
        // 1.
        if (_fonarik_light)
        {
            if (WiponThingHave.Fanaric == 1) { _fonarik.SetActive(true); }
            else { _fonarik.SetActive(false); }
        }
        else
        {
            _fonarik.SetActive(false);
        }
    }

}
