/*
 * Moves the remover toward the pointer, clamped horizontally, and erases cracks while it is held
 * on them. Entering a collider tagged crack stops dragging, spawns a spark at mouth, hides the
 * crack's animated object and shows the crack itself. While contact lasts, each half second spawns
 * another spark and fades the crack. When it is nearly invisible, the crack is destroyed, dragging
 * resumes and intCrack goes up by one. After four cracks the tool glides to crackPos_start, shows
 * it, hides cellPos_start, enables btnCell and destroys itself.
 */
using UnityEngine;

public class CrackRemover : MonoBehaviour {
	public Camera cam;
	public GameObject spark;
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


	
	
	void Update () {

		if (stopDrag == 0) {
			Vector3 mousePos = cam.ScreenToWorldPoint (Input.mousePosition);
			
			
			Vector3 targetPos = new Vector3 (mousePos.x, mousePos.y, 0);
			
			targetPos.x = Mathf.Clamp(targetPos.x, -maxWidth, maxWidth);
			targetPos = new Vector3(targetPos.x, targetPos.y, targetPos.z);
			transform.position = Vector3.MoveTowards(transform.position, targetPos, Time.deltaTime *30f);
		}

		// intCrack never goes past 4, so this block runs every frame until the tool arrives and
		// destroys itself.
		if (intCrack == 4) {
			stopDrag = 1;
						transform.position = Vector3.MoveTowards (transform.position,GameObject.Find("crackPos_start").transform.position, Time.deltaTime * 5.0f);
						
						if (transform.position == GameObject.Find("crackPos_start").transform.position) {
								GameObject.Find ("crackPos_start").renderer.enabled = true;
								GameObject.Find ("cellPos_start").renderer.enabled = false;

								GameObject.Find ("btnCell").renderer.enabled = true;
								GameObject.Find ("btnCell").collider2D.enabled = true;
								Destroy (transform.gameObject);
						}
		}
	
		
	}

	void OnTriggerEnter2D(Collider2D col)
	{
		if (col.transform.tag.Equals ("crack")) {
						// Resetting here makes the first fade step wait a full half second after
						// contact.
						timer = 0;
						stopDrag = 1;
						GameObject clone = Instantiate (spark, GameObject.Find ("mouth").transform.position, Quaternion.identity) as GameObject;
						clone.renderer.sortingLayerName = "controls";
						// The animated version is found by adding anim to the crack's name, so
						// each crack needs a matching object.
						GameObject.Find (col.transform.name + "anim").renderer.enabled = false;
						col.transform.renderer.enabled = true;
			}
	}

	void OnTriggerStay2D (Collider2D col){
		if (!col.transform.tag.Equals ("crack")) return;
		timer+= Time.deltaTime;
		if (timer > .5) {
									GameObject clone = Instantiate (spark, GameObject.Find ("mouth").transform.position, Quaternion.identity) as GameObject;
									clone.renderer.sortingLayerName = "controls";
						color = col.renderer.material.color;
				
						// A crack starting at alpha 1 goes to 0.8, 0.6, 0.4, 0.2 and then about 0,
						// which passes the check below. That is five steps, about 2.5 seconds of
						// contact.
						color.a -= .2f;
						col.renderer.material.color = color;
						if (col.renderer.material.color.a < .1) {
							Debug.Log ("Destroy: "+ col.transform.name);
						Destroy (col.gameObject);
					
					// Dragging resumes so the player can move on to the next crack.
					stopDrag = 0;
					intCrack +=1;
				}
						timer =0;
		}
	}
}
