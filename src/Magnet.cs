/*
 * Drives a magnet that follows the pointer and collects four metal pieces by attaching them to
 * itself. It then returns to its start point, sets startoil on the object tagged oil, and destroys
 * itself along with the attached pieces.
 */
using UnityEngine;

public class Magnet : MonoBehaviour
{

	public Camera cam;
	private float maxWidth;
	private float maxHeight;
	private int metal;
	private int stopDrag;

	// Use this for initialization
	void Start ()
	{
		metal = 0;
		stopDrag = 0;
		if (cam == null) {
			cam = Camera.main;
		}
		Vector3 upperCorner = new Vector3 (Screen.width, Screen.height, 0.0f);
		Vector3 worldPoint = cam.ScreenToWorldPoint (upperCorner);
		float objectWidth = renderer.bounds.extents.x;
		float objectHeight = renderer.bounds.extents.y;
		maxWidth = worldPoint.x - objectWidth;
		maxHeight = worldPoint.y - objectHeight;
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
		if (metal == 4) {
			// At four pieces, dragging stops for good and the magnet glides back at 5 units per
			// second.
			stopDrag = 1;
			transform.position = Vector3.MoveTowards (transform.position, GameObject.Find ("magnitPos_start").transform.position, Time.deltaTime * 5);
			if (transform.position == GameObject.Find ("magnitPos_start").transform.position) {
		                // The object tagged oil must carry an Oil component, or the assignment
		                // below has nothing to set.
		                Oil oil = GameObject.FindGameObjectWithTag ("oil").GetComponent("Oil") as Oil;
		                oil.startoil = 1;
				Destroy (transform.gameObject);
			}
		}
	}

	void OnTriggerEnter2D (Collider2D col)
	{
		if (col.transform.tag.Equals ("metal")) {
			Destroy(GameObject.Find(col.transform.name + "anim"));
			col.transform.renderer.enabled = true;
			// A step limit of 100 units snaps the piece onto wave1 unless it is more than 100
			// units away; parenting then makes the piece travel with the magnet.
			col.transform.position = Vector3.MoveTowards (col.transform.position, GameObject.Find ("wave1").transform.position, 100);
			col.transform.parent = transform;
			metal++;
		
		}
	}
}
