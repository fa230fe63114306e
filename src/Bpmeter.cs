/*
 * Moves the meter toward the pointer, clamped to the screen on both axes, until it touches
 * bpmeter-attached. That contact shows the attached sprite, hides this one and stops dragging.
 * From then on Update counts time. After five seconds it hides and disables the attached meter,
 * enables btnNext, replaces the shocked face with smile and destroys this object.
 */
using UnityEngine;


public class Bpmeter : MonoBehaviour {
	public Camera cam;
			private float maxWidth;
	private float maxHeight;
	private int stopDrag;
	/// <summary>
	/// Seconds since the meter attached. It only counts while stopDrag is 1.
	/// </summary>
	private float timer;
	
	void Start () {
timer = 0f;
				stopDrag = 0;
		if (cam == null)
						cam = Camera.main;
		
		Vector3 upperCorner = new Vector3 (Screen.width, Screen.height, 0.0f);
		Vector3 worldPoint = cam.ScreenToWorldPoint(upperCorner);
		
		float objectWidth = renderer.bounds.extents.x;
		float objectHeight = renderer.bounds.extents.y;
		
		maxWidth = worldPoint.x - objectWidth;
		maxHeight = worldPoint.y - objectHeight;
		
	}
	
	
	// Update is called once per frame
	void Update () {
	

		if (stopDrag == 0) {
			Vector3 mousePos = cam.ScreenToWorldPoint (Input.mousePosition);

			
						Vector3 targetPos = new Vector3 (mousePos.x, mousePos.y, 0);
						
						targetPos.x = Mathf.Clamp(targetPos.x, -maxWidth, maxWidth);
						// y is clamped as well as x, so maxHeight keeps the meter
						// fully on screen vertically.
						targetPos.y = Mathf.Clamp(targetPos.y, -maxHeight, maxHeight);
						targetPos = new Vector3(targetPos.x, targetPos.y, targetPos.z);
						transform.position = Vector3.MoveTowards(transform.position, targetPos, Time.deltaTime *30f);
				}else{
			// For example, at 60 frames per second each frame adds about 0.0167, so the block
			// below runs after about 300 frames.
			timer +=Time.deltaTime;
			if(timer>5.0){GameObject.Find ("bpmeter-attached").renderer.enabled = false;
				GameObject.Find ("bpmeter-attached").collider2D.enabled = false;
				GameObject.Find ("btnNext").renderer.enabled = true;
				GameObject.Find ("btnNext").collider2D.enabled = true;
				GameObject.Find ("shocked").renderer.enabled = false;
				GameObject.Find ("smile").renderer.enabled = true;
				Destroy (transform.gameObject);
			}
		}
	}

	void OnTriggerEnter2D(Collider2D col)
	{
		if (col.transform.name.Equals ("bpmeter-attached")) {
			col.renderer.enabled = true;
			// Only the renderer is hidden. The object stays alive so Update can keep running the
			// timer.
			transform.renderer.enabled = false;
					
					stopDrag = 1;
				}
	}
}
