using System.Collections; using System.Collections.Generic; using UnityEngine;

public class lookforPers : MonoBehaviour {

    private GameObject _player;

    // Use this for initialization
    void Start () {
        _player = GameObject.FindGameObjectWithTag("Player");
    }
	
	// Update is called once per frame
	void Update () {

        // Turns gradually toward the player, pitch included. Each frame closes a share of the
        // remaining angle set by Time.deltaTime * 3.
        transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(_player.transform.position - transform.position), Time.deltaTime * 3f);

    }
}
