/*
 * Moves the cell toward the pointer, clamped horizontally, until it touches the object named
 * blank. That contact destroys blank, shows cellPos_start and hides screwPos_start. It also makes
 * btnScrew visible and clickable, sets movecellcover to 2 on the RedRobot1 component of the object
 * tagged menu, and destroys the cell.
 */
using UnityEngine;


public class Cell : MonoBehaviour {
	public Camera cam;
		private float maxWidth;
	private float maxHeight;
	private int stopDrag;
	private float timer;
			private Color color;
						private int intCrack;

	
	void Start () {
			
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

			// Only x is clamped, so the cell can follow the pointer past the top or bottom edge.
			targetPos.x = Mathf.Clamp(targetPos.x, -maxWidth, maxWidth);
						targetPos = new Vector3(targetPos.x, targetPos.y, targetPos.z);


			transform.position = Vector3.MoveTowards(transform.position, targetPos, Time.deltaTime *30f);
				}
	
	}




	void OnTriggerEnter2D(Collider2D col)
	{
		// Destroy the Object
	if (col.transform.name.Equals ("blank")) {
			// Stops dragging before the deferred Destroy takes effect, so the cell does not move
			// again in this frame.
			stopDrag = 1;
						Destroy(col.gameObject);
						GameObject.Find ("cellPos_start").renderer.enabled =true;
						GameObject.Find ("screwPos_start").renderer.enabled =false;
						
						GameObject.Find ("btnScrew").renderer.enabled =true;
						GameObject.Find ("btnScrew").collider2D.enabled = true;
			// The as cast yields null if the menu object has no RedRobot1, and the next line
			// relies on it being there.
			RedRobot1 controller = GameObject.FindGameObjectWithTag("menu").GetComponent("RedRobot1") as RedRobot1;
			controller.movecellcover=2;
			Destroy (transform.gameObject);
		}
		

	}
	
}
