/*
 * Drives a syringe that follows the pointer and fades out three swollen spots one at a time, then
 * glides back to its button, adds to the saved isFinished count and removes itself. The trigger
 * callbacks count cleared spots in intSwollen, which Update checks.
 */
using UnityEngine;

public class Injection2 : MonoBehaviour
{
	public Camera cam;
	public Sprite[] sprite;
	private float maxWidth;
	private float maxHeight;
	private Color color;
	private int intSwollen;
	private int stopDrag;

	// Use this for initialization
	void Start ()
	{
		intSwollen = 0;
		stopDrag = 0;
		if (cam == null) {
			cam = Camera.main;
		}
		Vector3 upperCorner = new Vector3 (Screen.width, Screen.height, 0.0f);
		Vector3 worldPoint = cam.ScreenToWorldPoint (upperCorner);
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
		if (intSwollen == 3) {
			stopDrag = 1;
			transform.position = Vector3.MoveTowards (transform.position, GameObject.Find ("btnInjection").transform.position, Time.deltaTime * 5);
			if (transform.position == GameObject.Find ("btnInjection").transform.position) {
				GameObject.Find ("btnInjection").renderer.enabled = true;
				PlayerPrefs.SetInt ("isFinished",	PlayerPrefs.GetInt ("isFinished") +1);
				// When the flappy preference holds 3, it is reset to 0, the hand button is made
				// clickable and its animated version is shown.
				if(PlayerPrefs.GetString("flappy").Equals("3"))
				{
					PlayerPrefs.SetString("flappy","0");
					GameObject.Find("btnHand").collider2D.enabled = true;
					GameObject.Find("btnHand").renderer.enabled = false;
					GameObject.Find("btnHandanim").renderer.enabled = true;
				}
				Destroy (transform.gameObject);
			}
		}
	}

	void OnTriggerEnter2D (Collider2D col)
	{
		if (col.transform.tag.Equals ("swollen")) {
			// Each spot has a companion object named with an anim suffix, which is removed once
			// the syringe touches the spot.
			Destroy (GameObject.Find (col.transform.name + "anim"));
			stopDrag = 1;
		}
	}

	void OnTriggerStay2D (Collider2D col)
	{
		if (col.transform.tag.Equals ("swollen")) {
			col.transform.renderer.enabled = true;

			Destroy (GameObject.Find (col.transform.name + "anim"));
			color = col.renderer.material.color;
			// Alpha drops by 0.01 per stay call, so a fully opaque spot needs about 91 calls to
			// fall below 0.1; the material used here is the spot's own instance.
			color.a -= 0.01f;
			col.renderer.material.color = color;

			if (col.renderer.material.color.a < 0.1) {
				Debug.Log("Pimple int:" + intSwollen);
				Destroy (col.gameObject);
				intSwollen++; 
				stopDrag = 0;
			        // The sprite index lags the count by one: after the first spot it is
			        // sprite[0], after the third sprite[2], so the array needs at least three
			        // entries.
			        transform.GetComponent<SpriteRenderer>().sprite = sprite[intSwollen-1];
			}
		}
	}
}
