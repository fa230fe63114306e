/*
 * Moves the bandage toward the pointer each frame, clamped horizontally to the screen, until it
 * touches the object named swollenanim. That contact removes the swelling objects, shows the
 * bandaged sprite and sets intSwollen to 1. Update then stops following the pointer and glides the
 * bandage to btnBandege. When it arrives, it shows btnBandege, adds one to the isFinished count in
 * PlayerPrefs and destroys itself.
 */
using UnityEngine;


public class Bandege : MonoBehaviour {
	public Camera cam;
		private float maxWidth;
	private float maxHeight;
	
	private int intSwollen;
		private int stopDrag;

	void Start () {
						intSwollen = 0;
						stopDrag = 0;
		if (cam == null)
						cam = Camera.main;
		
		Vector3 upperCorner = new Vector3 (Screen.width, Screen.height, 0.0f);
		Vector3 worldPoint = cam.ScreenToWorldPoint(upperCorner);
		
		// Half the sprite's size. Subtracting it from the screen edge keeps the whole sprite on
		// screen, not just its center.
		float objectWidth = renderer.bounds.extents.x;
		float objectHeight = renderer.bounds.extents.y;
		
		maxWidth = worldPoint.x - objectWidth;
		maxHeight = worldPoint.y - objectHeight;
		

		
	}


	
	void Update () {
				
				if (stopDrag == 0) {
						Vector3 mousePos = cam.ScreenToWorldPoint (Input.mousePosition);
			
			
						Vector3 targetPos = new Vector3 (mousePos.x, mousePos.y, 0);
						
			targetPos.x = Mathf.Clamp(targetPos.x, -maxWidth, maxWidth);
						targetPos = new Vector3(targetPos.x, targetPos.y, targetPos.z);


			transform.position = Vector3.MoveTowards(transform.position, targetPos, Time.deltaTime *30f);
				}



		if (intSwollen == 1) {
			stopDrag = 1;
						// Setting stopDrag to 1 first stops the pointer-follow above from pulling
						// against this glide.
						transform.position = Vector3.MoveTowards (transform.position,GameObject.Find("btnBandege").transform.position, Time.deltaTime * 5.0f);
			
						
						// Exact equality is reached because MoveTowards lands on the target once
						// the remaining distance is within one step.
						if (transform.position == GameObject.Find("btnBandege").transform.position) {
							GameObject.Find("btnBandege").renderer.enabled = true;
							// GetInt returns 0 for a missing key, so the first finish stores 1.
							PlayerPrefs.SetInt("isFinished", PlayerPrefs.GetInt("isFinished") + 1);
							Destroy (transform.gameObject);

						}
		}
	
	
		
	}

	void OnTriggerEnter2D(Collider2D col)
	{
		
		if (col.transform.name.Equals ("swollenanim")) {
						Destroy(col.transform.gameObject);
Destroy(GameObject.Find ("swollen"));
GameObject.Find("swollenbandege").renderer.enabled = true;
			intSwollen+=1;
				}




	
		
	}
}
