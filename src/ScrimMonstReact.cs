/*
 * Scripted scare monster. After React is called, it shows the monster model, faces the player,
 * plays the run animation and sound, and moves forward toward them. It deletes itself once the
 * player is within _mdistans.
 */
using UnityEngine;

public class ScrimMonstReact : MonoBehaviour
{
    public float _mdistans = 1.5f;
    public float _ranspeed = 1;
    public GameObject _monstrObj;
    Animator anim;
    Transform _player;
    float _plaerDistanse;
    bool _reactOk;
    AudioSource _asurse;
	bool _stCrik;
    // Use this for initialization
    void Start()
    {
        _player = GameObject.FindGameObjectWithTag("Player").transform;
        anim = GetComponentInChildren<Animator>();
        _asurse = GetComponent<AudioSource>();
        _monstrObj.SetActive(false);
    }

    void Update()
    {
        _plaerDistanse = Vector3.Distance(transform.position, _player.position);

        if (_plaerDistanse <= _mdistans)
        {
            Destroy(gameObject);
        }

        if (_reactOk)
        {
            _monstrObj.SetActive(true);
            transform.LookAt(_player);
            anim.SetBool("RunLH", true);
			// _stCrik limits the scream to a single Play call instead of restarting it every
			// frame.
			if (!_stCrik){
				_asurse.Play ();
				_stCrik = true;
			}		
			transform.Translate(      Vector3.forward *_ranspeed * Time.deltaTime);
        }
    }

    public void React()
    {
        _reactOk = true;
    }
}
