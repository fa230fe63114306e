/*
 * Makes this object follow the pointer inside the screen, showing cells-tagged colliders while it
 * overlaps them and counting each exit. After more than 50 exits it removes Injection(Clone) and
 * slides base to cell-pos1, then reveals btnStetho and destroys itself.
 */
using UnityEngine;

public class ZoomGlass : MonoBehaviour {
	public Camera cam;
	private float maxWidth;
	private float maxHeight;
	private int intCell;

	// Use this for initialization
	void Start () {
		intCell = 0;
		if (cam == null) {
			cam = Camera.main;
		}
		
		Vector3 upperCorner = new Vector3(Screen.width, Screen.height, 0);
		Vector3 worldPoint = cam.ScreenToWorldPoint(upperCorner);
		Vector3 objectExtents = renderer.bounds.extents;
		float objectWidth = objectExtents.x;
		float objectHeight = objectExtents.y;
		// The limits are symmetric around zero, so they match the screen only when the camera is
		// centered on the origin; for example, a corner x of 8.9 and a half-width of 0.5 give a
		// range of -8.4 to 8.4.
		maxWidth = worldPoint.x - objectWidth;
		maxHeight = worldPoint.y - objectHeight;
	}
	
	// Update is called once per frame
	void Update () {

		Vector3 movePos = cam.ScreenToWorldPoint(Input.mousePosition);
		Vector3 final = new Vector3(movePos.x, movePos.y, 0.0f);
		
		float clampx = Mathf.Clamp(final.x, -maxWidth, maxWidth);
		float clampy = Mathf.Clamp(final.y, -maxHeight, maxHeight);
		
		final = new Vector3(clampx, clampy, final.z);
		transform.position = Vector3.MoveTowards(this.transform.position, final, Time.deltaTime*30);

		
		if (intCell > 50) {
			Destroy (GameObject.Find ("Injection(Clone)"));
			GameObject.Find ("base").transform.position = Vector3.MoveTowards (GameObject.Find ("base").transform.position, GameObject.Find ("cell-pos1").transform.position, Time.deltaTime*5);
		
			if(GameObject.Find ("base").transform.position == GameObject.Find ("cell-pos1").transform.position){
				GameObject.Find ("btnStetho").renderer.enabled = true;
				GameObject.Find ("btnStetho").collider2D.enabled = true;
				Destroy (transform.gameObject);
			}
		}
	}

	void OnTriggerEnter2D(Collider2D col){
		if (col.transform.tag.Equals ("cells")) {
			col.renderer.enabled=true;
		}
	}

	/// <summary>
	/// Every exit counts, so passing over the same cell twice adds 2 to intCell.
	/// </summary>
	void OnTriggerExit2D(Collider2D col){
		if (!col.transform.tag.Equals ("cells")) return;
		 col.renderer.enabled=false;
		intCell++;
	}
}
