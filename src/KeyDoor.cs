/*
 * Lets the player pick up a key. Each frame, if the player is within _MaxDistance of KeyObj and
 * the main camera's forward ray hits KeyObj, KeyActiv is set and a hand picture is shown. Pressing
 * E then sets InventDoorKeys.keys[keyIndex], the flag SkaffDoorOpen checks before a door will
 * move, and destroys the key object.
 */
using System.Collections; using System.Collections.Generic; using UnityEngine;

public class KeyDoor : MonoBehaviour {

    public int keyIndex;
    public float _MaxDistance;
    public bool _cursorEnt;
    private GameObject _player;
    public bool KeyActiv;
    public GameObject KeyObj;
    public GameObject _handActPictures;

    private void Start()
    {
        _player = GameObject.FindGameObjectWithTag("Player");
        _handActPictures.SetActive(false);
    }

    private void Update()
    {
        if(Vector3.Distance(KeyObj.transform.position, _player.transform.position) <= _MaxDistance)
        {
            Debug.DrawRay(Camera.main.transform.position, Camera.main.transform.forward * _MaxDistance, Color.yellow);
            RaycastHit hit;
            Ray ray = new Ray(Camera.main.transform.position, Camera.main.transform.forward);
            // If the ray hits nothing within range, KeyActiv and the picture keep the values they
            // had on the previous frame.
            if (Physics.Raycast(ray, out hit, _MaxDistance))
            {
                if (hit.transform.gameObject == KeyObj)
                {
                    // Turns the hand picture toward the camera so it faces the viewer.
                    _handActPictures.transform.LookAt(Camera.main.transform);
                    KeyActiv = true;
                    _handActPictures.SetActive(true);
                }else
                {
                    KeyActiv = false;
                    _handActPictures.SetActive(false);
                }
            }
        }else
        {
            KeyActiv = false;
            _handActPictures.SetActive(false);
        }
        // Runs every frame, whatever branch ran above; it acts only while KeyActiv is true and E
        // goes down on this frame.
        doorOpnClose();
    }

    private void doorOpnClose()
    {
        if (KeyActiv)
        {
            if (Input.GetKeyDown(KeyCode.E))
            {
                InventDoorKeys.keys[keyIndex] = true;
                Destroy(KeyObj);
            }
        }
    }

}
