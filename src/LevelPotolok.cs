using System.Collections; using System.Collections.Generic; using UnityEngine;

public class LevelPotolok : MonoBehaviour {

    public GameObject[] donfogetactive;

	// Use this for initialization
	void Start () {


        // Forces every listed object active when this starts, even if it was disabled in the
        // scene.
        for(int i = 0; i < donfogetactive.Length; i++)
        {
            donfogetactive[i].SetActive(true);

        }

	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
