/*
 * Knocks an object loose when it is clicked: its Rigidbody gets a force of 500 opposite its
 * forward axis, and gravity is turned on.
 */
using System.Collections; using System.Collections.Generic; using UnityEngine;

public class PredmetForce : MonoBehaviour {
    private GameObject _player;

    private Rigidbody _rigbody;
	// Use this for initialization
	void Start () {
        _rigbody = GetComponent<Rigidbody>();
	}

    public void OnMouseDown()
    {
        _rigbody.AddForce(-transform.forward * 500);
        _rigbody.useGravity = true;

    }
}
