/*
 * Drags a tool sprite after the mouse, kept inside the screen edges, and runs a four-round cycle
 * with a separate "hand" object. Touching a "throne"-tagged object removes it and its "<name>anim"
 * object, swaps both sprites and sends the hand toward handpos2. Touching the hand then swaps the
 * sprites back, sends the hand toward handpos1 and counts one round. After the fourth round, once
 * the hand is back at handpos1, the tool flies to btnPlas, reveals it, adds one to the saved
 * "isFinished" value and destroys itself.
 */
using UnityEngine;


public class Plas : MonoBehaviour {
	public Camera cam;
	public Sprite[] sprite;
	public Sprite[] handSprite;
	private float maxWidth;
	private float maxHeight;
	private GameObject hand;
	private GameObject hand_pos1;
	private GameObject hand_pos2;
	/// <summary>
	/// 1 while the tool is loaded from a throne touch, which keeps the hand heading for handpos2; 0
	/// while it is empty.
	/// </summary>
	private int ifClipperblank;
	/// <summary>
	/// Counts completed load-and-hand-off rounds; reaching 4 ends the tool.
	/// </summary>
	private int intBush;
	private int stopDrag;
    void Start()
    {
        intBush = 0;
        stopDrag = 0;
        ifClipperblank = 0;
        hand = GameObject.Find("hand");
        hand_pos1 = GameObject.Find("handpos1");
        hand_pos2 = GameObject.Find("handpos2");
        if (cam == null){cam = Camera.main;}
		Vector3 upperCorner = new Vector3(Screen.width, Screen.height,0);
		Vector3 worldPoint = cam.ScreenToWorldPoint(upperCorner);
	     float objectWidth = GetComponent<Renderer>().bounds.extents.x; 
	     float objectHeight = GetComponent<Renderer>().bounds.extents.y; 
	     // The clamp in Update is symmetric about zero. With the screen corner at world (5, 3) and
	     // half-extents (0.5, 0.4), the centre stays within x ±4.5 and y ±2.6.
	     maxWidth = worldPoint.x - objectWidth;
	     maxHeight = worldPoint.y - objectHeight;
		
    }
	void Update () 
	{
		if(ifClipperblank == 1)
		{
			hand.transform.position = Vector3.MoveTowards(hand.transform.position, hand_pos2.transform.position, Time.deltaTime*5);
		}
		else
		{
			hand.transform.position = Vector3.MoveTowards(hand.transform.position, hand_pos1.transform.position, Time.deltaTime*5);
		}

		if(stopDrag == 0)
		{
			Vector3 pos = cam.ScreenToWorldPoint(Input.mousePosition);
			Vector3 newPos = new Vector3(pos.x, pos.y, 0);
			float posX = Mathf.Clamp(newPos.x, -maxWidth, maxWidth);
			float posY = Mathf.Clamp(newPos.y, -maxHeight, maxHeight);
			newPos = new Vector3(posX,posY,newPos.z);
			// The step is capped at 30 units per second, so the tool trails a fast cursor for a
			// few frames.
			transform.position = Vector3.MoveTowards(transform.position,newPos, Time.deltaTime*30);
		}
		// The hand must have fully returned, so the tool does not leave in the middle of a
		// hand-off.
		if(intBush == 4 && hand.transform.position == hand_pos1.transform.position)
		{
			stopDrag = 1;
			transform.position = Vector3.MoveTowards(transform.position,GameObject.Find("btnPlas").transform.position, Time.deltaTime*5);
			// MoveTowards lands exactly on its target once the remaining distance is within one
			// step, so this becomes true on the arrival frame.
			if(transform.position == GameObject.Find("btnPlas").transform.position)
			{
				GameObject.Find("btnPlas").GetComponent<Renderer>().enabled = true;
				PlayerPrefs.SetInt("isFinished",PlayerPrefs.GetInt("isFinished")+1);
				Destroy(gameObject);
			}
		}
	}
	void OnTriggerEnter2D (Collider2D col)
	{
		if(col.transform.tag.Equals("throne"))
		{
			// Only an empty tool picks up, so a second throne touch while loaded is ignored and
			// keeps its target.
			if(ifClipperblank == 0)
			{
				Destroy(col.gameObject);
				transform.GetComponent<SpriteRenderer>().sprite=sprite[1];
				hand.transform.GetComponent<SpriteRenderer>().sprite=handSprite[0];
				ifClipperblank = 1;
				string nameAnim = col.transform.name+"anim";
				Destroy(GameObject.Find(nameAnim));
				
			}

		}
		if(col.transform.name.Equals("hand"))
		{
			// The hand only takes a delivery when the tool is loaded, so each round needs one
			// throne touch followed by one hand touch.
			if(ifClipperblank == 1)
			{
				col.transform.GetComponent<SpriteRenderer>().sprite=handSprite[1];
				transform.GetComponent<SpriteRenderer>().sprite=sprite[0];
				ifClipperblank = 0;
				intBush++;
			}
			
		}
	}
}
