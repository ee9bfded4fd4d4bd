using System.Collections; using System.Collections.Generic; using UnityEngine;

public class LookAtTarget : MonoBehaviour {
    public GameObject target;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        // Turns instantly every frame; target must be assigned.
        transform.LookAt(target.transform.position);

    }
}
