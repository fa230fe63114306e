/*
 * Moves the cream toward the pointer, clamped horizontally, and treats four itch spots. Touching a
 * collider tagged cream reads a one-character number from its name. It destroys that collider and
 * the matching itch object, and shows the matching cream object. When intItch reaches 4, the cream
 * stops following the pointer and glides to btnCream. On arrival it shows btnCream and destroys
 * itself.
 */
using UnityEngine;


public class Cream : MonoBehaviour {
	public Camera cam;
			private float maxWidth;
	private float maxHeight;

	private int intItch;
			private int stopDrag;

	void Start () {
		intItch = 0;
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


	

	
	void Update () {
				
				if (stopDrag == 0) {
						Vector3 mousePos = cam.ScreenToWorldPoint (Input.mousePosition);
			
			
						Vector3 targetPos = new Vector3 (mousePos.x, mousePos.y, 0);
						
			targetPos.x = Mathf.Clamp(targetPos.x, -maxWidth, maxWidth);
						targetPos = new Vector3(targetPos.x, targetPos.y, targetPos.z);


			transform.position = Vector3.MoveTowards(transform.position, targetPos, Time.deltaTime *30f);
				}
		


		// intItch counts treated spots, so four hits are needed before this runs.
		if (intItch == 4) {
			stopDrag = 1;
						transform.position = Vector3.MoveTowards (transform.position,GameObject.Find("btnCream").transform.position, Time.deltaTime * 5.0f);
			
						// MoveTowards lands exactly on the target once within one step, so this
						// equality is eventually true.
						if (transform.position == GameObject.Find("btnCream").transform.position) {
							GameObject.Find("btnCream").renderer.enabled = true;
							Destroy (transform.gameObject);
						}
		}
	
		
	}

	void OnTriggerEnter2D(Collider2D col)
	{
		if (col.transform.tag.Equals ("cream")) {
						// Takes the single character at index 4, so a five-character name ending
						// in 3 gives "3". A name shorter than five characters throws.
						string snum = col.transform.name.Substring (4, 1);

						Destroy(col.transform.gameObject);
						Destroy (GameObject.Find ("itch" + snum));
						// The suffix links each spot to its own itch and cream objects, so those
						// names must share the same digit.
						GameObject.Find ("cream" + snum).renderer.enabled = true;
						intItch +=1;
				}




	
		
	}
}
