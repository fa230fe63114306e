/*
 * The hammer follows the pointer until it touches hammerPos_hit, then locks there. Clicks on it
 * swing it, and each time it meets the robot arm a spark appears. After the swings it glides to
 * hammerPos_start, shows that marker, hides the spray marker and unlocks btnSpray.
 */
using UnityEngine;

public class Hammer : MonoBehaviour
{
	public Camera cam;
	public AudioClip hitsound;
	private float maxWidth;
	private float maxHeight;
	
	public GameObject spark;
	public Sprite sprite;
	private int intHit;
	private int stopDrag;
	/// <summary>
	/// Sign of the next swing; it flips after each swing so the hammer rocks back and forth.
	/// </summary>
	private int direction;
	
	void Start ()
	{
		intHit = 0;
		stopDrag = 0;
		direction = 1;
		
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
		
		if(Input.GetMouseButtonDown(0))
		{
			Vector2 touchPos = new Vector2 (Input.mousePosition.x, Input.mousePosition.y);	

			RaycastHit2D hitInformation = Physics2D.Raycast(Camera.main.ScreenToWorldPoint (touchPos), Vector2.zero);
			if (hitInformation)
			{
				if(hitInformation.transform.name.Equals ("hammer(Clone)") && stopDrag == 1 && intHit < 8)
				{
					// Each click turns the hammer 40 degrees about z, first clockwise and then
					// back, so after an even number of swings it is at its starting angle.
					transform.Rotate(Vector3.forward * -40 * direction);
					direction *= -1;
					intHit ++;
				}

				// When a click takes intHit from 7 to 8 in the block above, this check also passes
				// in the same frame, so intHit reaches 9 after eight clicks.
				if(hitInformation.transform.name.Equals ("hammer(Clone)") && stopDrag == 1 && intHit == 8)
				{
					intHit ++;
				}
			}
		}
		
		if(intHit ==9)
		{
			transform.position = Vector3.MoveTowards (transform.position, GameObject.Find("hammerPos_start").transform.position, Time.deltaTime * 5);
			
			if(transform.position == GameObject.Find("hammerPos_start").transform.position)
			{
				GameObject.Find("hammerPos_start").renderer.enabled = true;
				GameObject.Find("sprayPos_start").renderer.enabled = false;

				GameObject.Find ("btnSpray").renderer.enabled = true;
				GameObject.Find ("btnSpray").collider2D.enabled = true;

				Destroy(transform.gameObject);
			}
		}
	}
	
	void OnTriggerEnter2D(Collider2D col)
	{
		if(col.transform.name.Equals("hammerPos_hit"))
		{
			stopDrag = 1;
						
			// The hammer snaps onto the hit marker, and stopDrag keeps it there for the swings.
			transform.position = GameObject.Find("hammerPos_hit").transform.position;
		}
		
		if(col.transform.name.Equals("robotarm") && stopDrag == 1)
		{
			
			GameObject clone = Instantiate (spark, GameObject.Find("sparkpos").transform.position, Quaternion.identity) as GameObject;
			clone.renderer.sortingLayerName = "controls";
			
			
			// The robot sprite changes only on an arm contact while intHit is 7, that is after the
			// seventh swing; the arm is then destroyed, so later swings make no sparks.
			if(intHit == 7)
			{
				GameObject.Find ("robot").transform.GetComponent<SpriteRenderer>().sprite = sprite;
				Destroy(col.transform.gameObject);
			}
		}
	}
}
