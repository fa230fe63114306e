/*
 * Drives a tool that follows the pointer and fades four pimples out by repeated touches. It then
 * glides to its button, shows it, adds to the saved isFinished count and destroys itself.
 */
using UnityEngine;

public class Pimple : MonoBehaviour
{
	public Camera cam;
	private float maxWidth;
	private float maxHeight;
	private Color color;
	private int intPimple;
	private int stopDrag;

	// Use this for initialization
	void Start ()
	{
		intPimple = 0;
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
		// Four cleared pimples stop dragging and start the glide at 5 units per second; arrival is
		// detected exactly because MoveTowards lands on its target.
		if (intPimple == 4) {
			stopDrag = 1;
			transform.position = Vector3.MoveTowards (transform.position, GameObject.Find ("btnPimple").transform.position, Time.deltaTime * 5);
			if (transform.position == GameObject.Find ("btnPimple").transform.position) {
				GameObject.Find ("btnPimple").renderer.enabled = true;
				PlayerPrefs.SetInt ("isFinished",	PlayerPrefs.GetInt ("isFinished") +1);
				Destroy (transform.gameObject);
			}
		}
	}
	
	void OnTriggerEnter2D (Collider2D col)
	{
		if (col.transform.tag.Equals ("pimple")) {
			// Hides the pimple's animated companion and shows the pimple itself, again on every
			// touch.
			GameObject.Find (col.transform.name + "anim").renderer.enabled = false;
			col.transform.renderer.enabled = true;
			color = col.renderer.material.color;
			// Each entry takes 0.2 off alpha, so from full opacity the levels go 0.8, 0.6, 0.4,
			// 0.2 and then about 0, and the fifth touch removes the pimple.
			color.a -= 0.2f;
			col.renderer.material.color = color;
			if (col.renderer.material.color.a < 0.1) {
				Destroy (col.gameObject);
				intPimple++; 
				
			}
		}
	}
}
