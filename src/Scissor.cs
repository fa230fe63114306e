/*
 * Drags a scissor tool after the mouse and fills a "liquid" object in stages. The first touch
 * reveals a hidden liquid, and each later touch sets liquid's sprite to sprite[intLiquid] and
 * counts up. After three stages it disables scissor's collider and flies back to it. It then shows
 * scissor and cutteranim, hides cutter, enables cutter's collider and destroys itself.
 */
using UnityEngine;

public class Scissor : MonoBehaviour
{
	public Camera cam;
	public Sprite[] sprite;
	private float maxWidth;
	private float maxHeight;
	private int intLiquid;
	private int stopDrag;
    void Start()
    {
        intLiquid = 0;
        stopDrag = 0;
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
		if(stopDrag == 0)
		{
			Vector3 pos = cam.ScreenToWorldPoint(Input.mousePosition);
			Vector3 newPos = new Vector3(pos.x, pos.y, 0);
			float posX = Mathf.Clamp(newPos.x, -maxWidth, maxWidth);
			float posY = Mathf.Clamp(newPos.y, -maxHeight, maxHeight);
			newPos = new Vector3(posX,posY,newPos.z);
			transform.position = Vector3.MoveTowards(transform.position,newPos, Time.deltaTime*30);
		}
		// True once sprites 0, 1 and 2 have been applied, so sprite needs at least three entries.
		if(intLiquid > 2)
		{
			stopDrag = 1;
			// The collider is disabled first, so the returning tool cannot trigger it on the way.
			GameObject.Find("scissor").transform.GetComponent<Collider2D>().enabled = false;
			transform.position = Vector3.MoveTowards(transform.position,GameObject.Find("scissor").transform.position, Time.deltaTime*5);
			if(transform.position == GameObject.Find("scissor").transform.position)
			{
				GameObject.Find("scissor").GetComponent<Renderer>().enabled = true;
				GameObject.Find("cutteranim").GetComponent<Renderer>().enabled = true;
				GameObject.Find("cutter").GetComponent<Renderer>().enabled = false;
				GameObject.Find("cutter").transform.GetComponent<Collider2D>().enabled = true;
				Destroy(gameObject);
			}
		}

	}
	void OnTriggerEnter2D (Collider2D col)
	{
		if(col.transform.name.Equals("liquid"))
		{
			 // The first touch only makes the liquid visible. Counting starts on the next entry,
			 // so four entries in total end the tool.
			 if(!col.GetComponent<Renderer>().enabled)
			 {
			 	col.GetComponent<Renderer>().enabled = true;
			 }
			 else
			 {
			 	// For example, with intLiquid at 1, liquid shows sprite[1] and the counter becomes
			 	// 2.
			 	GameObject.Find("liquid").GetComponent<SpriteRenderer>().sprite=sprite[intLiquid];
			 	intLiquid++;
			 }
			 
		}
	}
}
