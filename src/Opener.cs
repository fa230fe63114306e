/*
 * Drives an opener that follows the pointer. On repeated contact with the open object it first
 * reveals it, then steps its sprite three times, and finally glides onto the opener spot and
 * reveals the next button.
 */
using UnityEngine;

public class Opener : MonoBehaviour
{
	public Camera cam;
	public Sprite[] sprite;
	private float maxWidth;
	private float maxHeight;
	private int intOpen;
	private int stopDrag;

	// Use this for initialization
	void Start ()
	{
		intOpen = 0;
		stopDrag = 0;
		if (cam == null) {
			cam = Camera.main;
		}
		Vector3 upperCorner = new Vector3 (Screen.width, Screen.height, 0.0f);
		Vector3 worldPoint = cam.ScreenToWorldPoint (upperCorner);
		float opWidth = renderer.bounds.extents.x;
		float opHeight = renderer.bounds.extents.y;
		maxWidth = worldPoint.x - opWidth;
		maxHeight = worldPoint.y - opHeight;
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
		if (intOpen > 2) {
			stopDrag = 1;
			// Once intOpen reaches 3, the tool stops following and glides at 5 units per second
			// onto the opener. On exact arrival it shows the opener and the next button, then
			// destroys itself.
			GameObject.Find ("opener").collider2D.enabled = false;
			transform.position = Vector3.MoveTowards (transform.position, GameObject.Find ("opener").transform.position, Time.deltaTime * 5);
			if (transform.position == GameObject.Find ("opener").transform.position) {
					GameObject.Find ("opener").renderer.enabled = true;
					GameObject.Find ("btnNext").renderer.enabled = true;
					GameObject.Find ("btnNext").collider2D.enabled = true;
					Destroy (transform.gameObject);
			}
		}
	}
	
	void OnTriggerEnter2D (Collider2D col)
	{
		if (col.transform.name.Equals ("open")) {
			// The first entry only makes open visible; each later entry shows sprite[intOpen] and
			// counts up, so four entries in all show sprites 0 to 2.
			if(!col.renderer.enabled)
			{
				col.renderer.enabled =true;
			}
			else{
		                GameObject.Find ("open").GetComponent<SpriteRenderer> ().sprite = sprite[intOpen];
				intOpen++;
			}
		}
	}
}
