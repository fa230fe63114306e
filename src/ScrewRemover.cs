/*
 * Drags a screwdriver after the mouse and removes "screw"-tagged objects one at a time. On contact
 * it hides the screw, disables the screw's collider, removes its anim object, shows sprite[1],
 * pins itself and schedules the screw's destruction 2 seconds later. Half a second after contact,
 * the screw reappears as a physics body so it can fall, the tool sprite reverts and dragging
 * resumes. After six screws the tool returns to screwPos_start, shows it and btnMagnit, enables
 * btnMagnit's collider and destroys itself.
 */
using UnityEngine;

public class ScrewRemover : MonoBehaviour
{
	public Camera cam;
	private float maxWidth;
	private float maxHeight;
	public Sprite[] sprite;
	private GameObject screw;
	private int intScrew;
	private int stopDrag;
	/// <summary>
	/// Counts time since the last screw contact. It is zeroed in OnTriggerEnter2D and read only
	/// while the tool is pinned.
	/// </summary>
	private float timer;
    void Start()
    {
        if (cam == null){cam = Camera.main;}
		Vector3 upperCorner = new Vector3(Screen.width, Screen.height,0);
		Vector3 worldPoint = cam.ScreenToWorldPoint(upperCorner);
	     float objectWidth = GetComponent<Renderer>().bounds.extents.x; 
	     float objectHeight = GetComponent<Renderer>().bounds.extents.y; 
	     maxWidth = worldPoint.x - objectWidth;
	     maxHeight = worldPoint.y - objectHeight;
    }
	void Update () 
	{
		timer += Time.deltaTime;
		if(stopDrag == 0)
		{
			Vector3 pos = cam.ScreenToWorldPoint(Input.mousePosition);
			Vector3 newPos = new Vector3(pos.x, pos.y, 0);
			float posX = Mathf.Clamp(newPos.x, -maxWidth, maxWidth);
			float posY = Mathf.Clamp(newPos.y, -maxHeight, maxHeight);
			newPos = new Vector3(posX,posY,newPos.z);
			transform.position = Vector3.MoveTowards(transform.position,newPos, Time.deltaTime*30);
		}
		
			// 0.5 s is shorter than the 2 s destroy delay, so the screw still exists when it is
			// released.
			if(timer > 0.5f && stopDrag == 1 && intScrew < 6)
			{
				// Turning kinematic off hands the screw to physics, which lets gravity drop it
				// before it is destroyed.
				screw.transform.GetComponent<Rigidbody2D>().isKinematic = false;
				screw.GetComponent<Renderer>().enabled = true;
				transform.GetComponent<SpriteRenderer>().sprite=sprite[0];
				intScrew++;
				stopDrag = 0;
			}
		
		if(intScrew == 6)
		{
			// Setting stopDrag here also blocks the release branch above, so no seventh screw is
			// processed.
			stopDrag = 1;
			transform.position = Vector3.MoveTowards(transform.position,GameObject.Find("screwPos_start").transform.position, Time.deltaTime*5);
			if(transform.position == GameObject.Find("screwPos_start").transform.position)
			{
				GameObject.Find("screwPos_start").GetComponent<Renderer>().enabled = true;
				GameObject.Find("btnMagnit").GetComponent<Renderer>().enabled = true;
				GameObject.Find("btnMagnit").transform.GetComponent<Collider2D>().enabled = true;
				Destroy(gameObject);
			}
		}

	}
	void OnTriggerEnter2D (Collider2D col)
	{
		Debug.Log(col.transform.name);
		if(col.transform.tag.Equals("screw"))
		{
			Destroy(GameObject.Find(col.transform.name+"anim"));
			stopDrag = 1;
			timer = 0;
			// With the collider disabled, the same screw cannot enter the trigger again and be
			// counted twice.
			col.transform.GetComponent<Collider2D>().enabled = false;
			transform.GetComponent<SpriteRenderer>().sprite=sprite[1];
			col.GetComponent<Renderer>().enabled = false;
			screw = col.gameObject;
			Destroy(col.gameObject, 2);
		}
	}
}
