using UnityEngine;

public class PivotLook : MonoBehaviour
{
    GameObject _playerGolovs;
    // Use this for initialization
    void Start()
    {
        _playerGolovs = GameObject.FindGameObjectWithTag("Golova");
    }

    // Update is called once per frame
    void Update()
    {
        // Turns this object every frame toward the object tagged Golova.
        transform.LookAt(_playerGolovs.transform.position);
    }
}
