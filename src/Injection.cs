/*
 * Drives a syringe that follows the pointer, fills at an injection point one sprite per second,
 * then empties the same sprites in reverse at the microscope button and starts the tray slide. The
 * trigger callbacks move intBlood from 0 up to 4 and back down to -1, and Update reads stopDrag
 * and cellsTray.
 */
using UnityEngine;

public class Injection : MonoBehaviour
{
	public Camera cam;
	public Sprite[] sprite;
	private float maxWidth;
	private float maxHeight;
	private int intBlood;
	private int stopDrag;
	private float timer;
	private int cellsTray;
	public GameObject zoom;
	private int zoomactive;

	// Use this for initialization
	void Start ()
	{
		intBlood = 0;
		stopDrag = 0;
		timer = 0;
		zoomactive = 0;
		transform.GetComponent<SpriteRenderer> ().sprite = sprite [intBlood];
		intBlood = 0;
		if (cam == null) {
			cam = Camera.main;
		}
		Vector3 upperCorner = new Vector3 (Screen.width, Screen.height, 0.0f);
		Vector3 worldPoint = cam.ScreenToWorldPoint (upperCorner);
		// The bounds assume a camera centred on the origin: half the sprite size is taken off the
		// top-right world corner so the whole sprite stays on screen, and Update clamps to the
		// mirrored range.
		float injectionWidth = renderer.bounds.extents.x;
		float injectionHeight = renderer.bounds.extents.y;
		maxWidth = worldPoint.x - injectionWidth;
		maxHeight = worldPoint.y - injectionHeight;
	}
	
	// Update is called once per frame
	void Update ()
	{

		if (stopDrag == 0) {
			Vector3 vector = cam.ScreenToWorldPoint (Input.mousePosition);
			Vector3 targetpos = new Vector3 (vector.x, vector.y, 0.0f);
			float targetX = Mathf.Clamp (targetpos.x, -maxWidth, maxWidth);
			float targetY = Mathf.Clamp (targetpos.y, -maxHeight, maxHeight);
			targetpos = new Vector3 (targetX, targetY, targetpos.z);
			transform.position = Vector3.MoveTowards (transform.position, targetpos, Time.deltaTime * 30.0f);
		}
		if (cellsTray == 1) {

			GameObject.Find ("base").transform.position = Vector3.MoveTowards (GameObject.Find ("base").transform.position, GameObject.Find ("cell-pos2").transform.position, Time.deltaTime * 5);
		}
		// Exact equality works because MoveTowards lands exactly on its target once it is within
		// one step; zoomactive makes the zoom spawn only once, and cellsTray 2 ends the slide.
		if (GameObject.Find ("base").transform.position == GameObject.Find ("cell-pos2").transform.position && zoomactive == 0) {
			Instantiate (zoom, GameObject.Find ("zoom-pos").transform.position, Quaternion.identity);
			zoomactive = 1;
			cellsTray = 2;
		}
	}

	void OnTriggerEnter2D (Collider2D col)
	{
		if (col.transform.name.Equals ("injection-pos1") || col.transform.name.Equals ("injection-pos2")) {
			GameObject.Find ("shocked").renderer.enabled = false;
			GameObject.Find ("pain").renderer.enabled = true;
			stopDrag = 1;
		}

		if (col.transform.name.Equals ("btnMicroscope")) {
			stopDrag = 1;
		}

	}

	void OnTriggerStay2D (Collider2D col)
	{
		if (col.transform.name.Equals ("injection-pos1") || col.transform.name.Equals ("injection-pos2")) {
			timer += Time.deltaTime;
			// Each second this shows sprite[intBlood] and then counts up, so sprites 0 to 3 appear
			// and intBlood reaches 4 after four ticks; the finishing branch then runs on a later
			// stay call.
			if (timer > 1 && intBlood < 4) {
				transform.GetComponent<SpriteRenderer> ().sprite = sprite [intBlood];
				intBlood++;
				timer = 0;
			} else if (intBlood == 4) {
				stopDrag = 0;
				Destroy (GameObject.Find ("injection-pos1"));
				Destroy (GameObject.Find ("injection-pos2"));
				GameObject.Find ("shocked").renderer.enabled = true;
				GameObject.Find ("pain").renderer.enabled = false;
				transform.rigidbody2D.MoveRotation (transform.rigidbody2D.rotation + 130);
				// Setting 3 makes the microscope phase replay the sprites backwards from the last
				// one, and the turn and timer reset hand over to it.
				intBlood = 3;
				timer = 0;
				GameObject.Find ("btnMicroscope").renderer.enabled = true;
				GameObject.Find ("btnMicroscope").collider2D.enabled = true;
			}
		}

		if (col.transform.name.Equals ("btnMicroscope")) {
			timer += Time.deltaTime;
			if (timer > 1 && intBlood > -1) {
				transform.GetComponent<SpriteRenderer> ().sprite = sprite [intBlood];
				intBlood--;
				timer = 0;
			}
			// After sprites 3, 2, 1 and 0 have been shown, intBlood is -1, which starts the tray
			// slide in Update and hides the syringe.
			if (intBlood == -1) {
				cellsTray = 1;
				Destroy (GameObject.Find ("btnMicroscope"));
			        transform.renderer.enabled = false;
			}
		}

	}
}
