/*
 * Drives an oil bottle that follows the pointer only while stopDrag is 1 and tips over when it
 * touches the oilturn spot. It pours for three seconds, then rights itself and drifts to oilpos1,
 * where the next button is revealed. The full field steps through 0, 1 and 2 for these stages.
 */
using UnityEngine;

public class Oil : MonoBehaviour
{
	
	public Camera cam;
	private float maxWidth;
	private float maxHeight;
	public int stopDrag;
	public int startoil;
	private float timer;
	private int full;

	// Use this for initialization
	void Start ()
	{
		stopDrag = 0;		
		if (cam == null) {
			cam = Camera.main;
		}
		Vector3 upperCorner = new Vector3 (Screen.width, Screen.height, 0.0f);
		Vector3 worldPoint = cam.ScreenToWorldPoint (upperCorner);
		float oilWidth = renderer.bounds.extents.x;
		float oilHeight = renderer.bounds.extents.y;
		maxWidth = worldPoint.x - oilWidth;
		maxHeight = worldPoint.y - oilHeight;
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Following needs stopDrag to be 1, not 0 as in the other tools; Start sets it to 0, and
		// the field is public.
		if (stopDrag == 1) {
			Vector3 vector = cam.ScreenToWorldPoint (Input.mousePosition);
			Vector3 targetpos = new Vector3 (vector.x, vector.y, 0.0f);
			float targetX = Mathf.Clamp (targetpos.x, -maxWidth, maxWidth);
			float targetY = Mathf.Clamp (targetpos.y, -maxHeight, maxHeight);
			targetpos = new Vector3 (targetX, targetY, targetpos.z);
			transform.position = Vector3.MoveTowards (transform.position, targetpos, Time.deltaTime * 30.0f);
		}

		if (full == 1) {
			timer += Time.deltaTime;
		
			if (timer > 3) {
				Destroy(GameObject.Find("Oil"));
				transform.Rotate (Vector3.forward * 60);
				full = 2;
			}
		}

		if (full == 2) {
				// Moves at one unit per second; once it arrives, the button is re-enabled on every
				// frame.
				transform.position = Vector3.MoveTowards (transform.position, GameObject.Find("oilpos1").transform.position, Time.deltaTime*1);

		        if(transform.position == GameObject.Find("oilpos1").transform.position)
			{
		        GameObject.Find("btnNext").renderer.enabled = true;
			GameObject.Find("btnNext").collider2D.enabled = true;
			}
		}
	}

	void OnTriggerEnter2D (Collider2D col)
	{
		if (col.transform.name.Equals ("oilturn")) {
		        Oil oil = GameObject.FindGameObjectWithTag ("oil").GetComponent("Oil") as Oil;
		        oil.stopDrag = 2;
			transform.position = col.transform.position;
			// Both colliders are disabled so the pour cannot trigger twice, and the -60 degree
			// tilt is undone by the +60 turn after three seconds.
			col.collider2D.enabled = false;
			transform.collider2D.enabled = false;
			transform.Rotate (Vector3.forward * -60);
			GameObject.Find("Oil").particleEmitter.enabled = true;
			full = 1;
		}
	}
}
