/*
 * Drags a picking tool after the pointer and removes each "food"-tagged object it touches, with a
 * firework at that spot. After three pieces it stops following, glides to btnHand, shows it,
 * stores "stitch" as "1" and removes itself.
 */
using UnityEngine;

public class FoodPicker : MonoBehaviour
{
	public Camera cam;
	public GameObject firework;
	
	private float maxWidth;
	private float maxHeight;
	private int intFood;
	private int stopDrag;
	
	void Start ()
	{
		intFood = 0;
		stopDrag = 0;
		
		if(cam==null)
		{
			cam = Camera.main;
		}
		
		Vector3 upperCorner = new Vector3 (Screen.width, Screen.height, 0.0f);
		Vector3 worldPoint = cam.ScreenToWorldPoint (upperCorner);
		float objectWidth = renderer.bounds.extents.x; 
		float objectHeight = renderer.bounds.extents.y;
		
		maxWidth = worldPoint.x - objectWidth;
		maxHeight = worldPoint.y - objectHeight;
	}
	
	void Update ()
	{
		if(stopDrag == 0)
		{
			Vector3 mousePosition = cam.ScreenToWorldPoint (Input.mousePosition);
			Vector3 position = new Vector3 (mousePosition.x, mousePosition.y, 0);
			
			float viewPositionX = Mathf.Clamp (position.x, -maxWidth, maxWidth);
			float viewPositionY = Mathf.Clamp (position.y, -maxHeight, maxHeight);
			position = new Vector3 (viewPositionX, viewPositionY, position.z);
			
			transform.position = Vector3.MoveTowards (transform.position, position, Time.deltaTime * 30);
		}
		
		if(intFood == 3)
		{
			stopDrag = 1;
			// Returns at five units per second, a sixth of the drag speed.
			transform.position = Vector3.MoveTowards (transform.position, GameObject.Find("btnHand").transform.position, Time.deltaTime * 5);
			
			if(transform.position == GameObject.Find("btnHand").transform.position)
			{
				// MoveTowards lands exactly on the target once it is within one step, so this
				// check is met and the tool is removed.
				GameObject.Find("btnHand").renderer.enabled = true;
				PlayerPrefs.SetString ("stitch", "1");
				Destroy(transform.gameObject);
			}
		}
	}

	void OnTriggerEnter2D(Collider2D col)
	{
		if(col.transform.tag.Equals("food"))
		{
			GameObject clone = Instantiate (firework, col.transform.position, Quaternion.identity) as GameObject;
			clone.renderer.sortingLayerName = "controls";
			col.renderer.collider2D.enabled = false;
			// Destroy is deferred to the end of the frame, so the name can still be read to find
			// the matching "anim" object.
			Destroy(col.transform.gameObject);
			string nameAnim = col.transform.name + "anim";
			Destroy(GameObject.Find(nameAnim));
			intFood++;
			Debug.Log ("Food: " + intFood);
		}
	}
}
