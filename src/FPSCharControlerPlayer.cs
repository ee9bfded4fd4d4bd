/*
 * Handles first-person movement on a CharacterController: walking, running with Left Shift,
 * jumping, crouching, footsteps and a death sequence. Update reads input only while grounded, so
 * horizontal velocity carries over while airborne, then adds gravity and moves the controller.
 * runforce sets the speed last, so it takes effect on the next frame. Once the static _playerdead
 * is true, Update only runs DeadPlayer.
 */
using UnityEngine;
using UnityEngine.UI;


public class FPSCharControlerPlayer : MonoBehaviour {
	public static bool _playerdead = false;
	public static bool stopkrik = false;
	public float walkspeed = 4.0f;
	public float RunSpeed = 7f;
	public float _CurentSpeed = 0;
	public float jumpSpeed = 8.0f;
	public float gravity = 20.0f;
	public AudioClip[] a_clipsStep;
	public float AudioWalkSpeed = .65f;
	public float AudioRunSpeed = .35f;
	float newHeight = 0.4f;
	public float speedcrouch = 5.0f;
	public float pushPower = 2.0f;

	[Space (30F)]
	[Tooltip ("audio смерть игрока")]
	public AudioClip _a_playerD;

	//private
	Vector3 moveDirection = Vector3.zero;
	CharacterController _controller;
	Vector3 m_OriginalCameraPosition;
	AudioSource a_Source;
	float t = 0;
	float _audSpeed;
	Camera m_Camera;
	Animator _camanim;
	float oldHeight;
	Vector3 newPos;
	public bool ssit = false;
	Vector3 CentrVectorNew;
	Vector3 CentrVectorOld;

	public float crouchWalkSeed;
	public float CrouchRunSpeed;

	CameraFPS _camfps;
	Fading2V _fade;
	bool _crouchplayer;

	void Start () {
		_playerdead = false;
		stopkrik = false;
		_audSpeed = AudioWalkSpeed;
		_CurentSpeed = walkspeed;
		_controller = GetComponent <CharacterController> ();
		oldHeight = _controller.height;
		CentrVectorNew = new Vector3 (0, 0.2f, 0);
		CentrVectorOld = _controller.center;
		crouchWalkSeed = walkspeed / 2;
		CrouchRunSpeed = RunSpeed / 2;

		m_Camera = Camera.main;
		_camanim = m_Camera.GetComponent<Animator> ();
		a_Source = GetComponent<AudioSource> ();

		a_Source.Stop ();
		m_OriginalCameraPosition = m_Camera.transform.localPosition;
		_camfps = GetComponent<CameraFPS> ();
		// Needs a scene object named FadeImag with a Fading2V component; otherwise GameObject.Find
		// returns null and this line throws.
		_fade = GameObject.Find ("FadeImag").GetComponent<Fading2V> ();
	}

	void Update () {
		if (_playerdead) { DeadPlayer (); return; }
		stopkrik = false;
		// When AllScore._сrouCtr is true, crouch is held on C; otherwise it is held on Left
		// Control.
		if (AllScore._сrouCtr) { _crouchplayer = Input.GetKey (KeyCode.C); } else { _crouchplayer = Input.GetKey (KeyCode.LeftControl); }

		if (_controller.isGrounded) {
			moveDirection = new Vector3 (Input.GetAxis ("Horizontal"), 0.0f, Input.GetAxis ("Vertical"));
			moveDirection = transform.TransformDirection (moveDirection); //преобразование локальных в глобальные координаты 
			moveDirection *= _CurentSpeed;
			if (Input.GetButtonDown ("Jump")) {
				if (!ssit) moveDirection.y = jumpSpeed;
			}
		}

		// Footstep timer: a step plays when t is zero, and t then grows until it passes _audSpeed
		// and resets. That gives about one step every 0.65 s when walking and 0.35 s when running.
		if (moveDirection.x != 0 || moveDirection.z != 0) {
			if (t == 0) {
				StepSaund ();
			} 
			t += Time.deltaTime;
			if (t > _audSpeed) { 
				t = 0; 
			}
		} 
		if (_crouchplayer) {
			CrouchOn ();
		} else if (ssit) {
			// The player stands only if nothing lies above within the full standing height, so
			// releasing the key under a low ceiling keeps them crouched.
			if (!Physics.Raycast (transform.position, Vector3.up, oldHeight)) {
				CrouchOf ();
			} 
		}

		Debug.DrawRay (transform.position, Vector3.up * oldHeight, Color.blue);

		if (!ssit) {
			m_Camera.transform.localPosition = Vector3.Slerp (m_Camera.transform.localPosition, m_OriginalCameraPosition, speedcrouch * Time.deltaTime);
		}

		// Gravity builds up while airborne. On grounded frames y was just reset to zero, so only a
		// small downward push remains, which keeps the controller pressed to the ground.
		moveDirection.y -= gravity * Time.deltaTime;
		if (_controller.enabled) {
			_controller.Move (moveDirection * Time.deltaTime);
		}

		runforce ();
	}

	void StepSaund () {
		if (!ssit) { 
			// Index 0 is never picked, and the played clip is swapped into slot 0, so the same
			// step never plays twice in a row. For example, with [A,B,C] and a pick of 2, C plays
			// and the array becomes [C,B,A].
			int _step = Random.Range (1, a_clipsStep.Length);
			a_Source.clip = a_clipsStep [_step];
			a_Source.PlayOneShot (a_Source.clip, 0.03f); 
			a_clipsStep [_step] = a_clipsStep [0];
			a_clipsStep [0] = a_Source.clip;
		}
	}

	void runforce () { //значение скорости в зависимости от включенной клавиши
		if (Input.GetKey (KeyCode.LeftShift)) {
			_CurentSpeed = RunSpeed;
			_audSpeed = AudioRunSpeed;
		} else {
			_CurentSpeed = walkspeed;
			_audSpeed = AudioWalkSpeed;
		}
	}

	void CrouchOn () {
		_controller.height = newHeight;
		_controller.center = CentrVectorNew;
		// Each crouched frame eases the camera toward half its standing local position; the
		// not-crouched branch in Update eases it back.
		m_Camera.transform.localPosition = Vector3.Slerp (m_Camera.transform.localPosition, m_OriginalCameraPosition / 2, speedcrouch * Time.deltaTime);
		ssit = true;
	}

	void CrouchOf () {
		_controller.center = CentrVectorOld;
		_controller.height = oldHeight;
		ssit = false;
	}

	void DeadPlayer () {
		// stopkrik makes this body run once per death: it turns off control, plays the death clip
		// and starts the fade. Update clears the flag only while the player is alive.
		if (!stopkrik) {
			OffPL ();
			a_Source.clip = _a_playerD;
			if (!a_Source.isPlaying)
				a_Source.PlayOneShot (a_Source.clip, 1f);
			_fade.FadeDark (1.5f);
			stopkrik = true;
		}
	}

	public void OffPL () {
		_camfps.enabled = false;
		_controller.enabled = false;
	}

	public void OnPL () {
		_camfps.enabled = true;
		_controller.enabled = true;
	}
}
