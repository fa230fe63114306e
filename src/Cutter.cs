/*
 * Makes a tool follow the pointer inside the screen and counts cuts on the "cut" object by
 * swapping its sprite. After three swaps it glides back to the "cutter" object and shows the cut
 * tissue and blood. Update handles the movement and the finish, and OnTriggerEnter2D advances
 * intCut, the only state they share.
 */
using UnityEngine;
using UnityEngine.UI;

public class Cutter : MonoBehaviour
{
    public Camera cam;
    public Sprite[] sprite;

    private float maxWidth;
    private float maxHeight;
	private int intCut;
	private int stopDrag;

    void Start ()
    {
		intCut = 0;
		stopDrag = 0;

        if(cam==null)
        {
            cam = Camera.main;
        }

        // The limits are the world position of the top-right screen corner minus half the sprite's
        // size, so the whole sprite stays visible; clamping to ±max matches the screen only when
        // the camera is centred on the origin.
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
        
	        // Moves at most 30 units per second, e.g. 0.5 units in a frame at 60 fps.
	        transform.position = Vector3.MoveTowards (transform.position, position, Time.deltaTime * 30);

		}

		// Three swaps use sprite[0] to sprite[2], so sprite needs at least three entries.
		if(intCut > 2)
		{
			stopDrag = 1;
			GameObject.Find("cutter").collider2D.enabled = false;

			transform.position = Vector3.MoveTowards (transform.position, GameObject.Find("cutter").transform.position, Time.deltaTime * 5);

			if(transform.position == GameObject.Find("cutter").transform.position)
			{
				GameObject.Find("cutter").renderer.enabled = true;
				GameObject.Find ("tissueanim").renderer.enabled = true;

				GameObject.Find ("blood1").renderer.enabled = true;
				GameObject.Find ("blood2").renderer.enabled = true;

				GameObject.Find ("tissue").renderer.enabled = false;
				GameObject.Find ("tissue").collider2D.enabled = true;

				Destroy(transform.gameObject);
			}
		}
    }

	void OnTriggerEnter2D(Collider2D col)
	{
		if(col.transform.name.Equals("cut"))
		{
			// The first contact only reveals the cut; each later contact shows the next sprite.
			if(!col.renderer.enabled)
			{
				col.renderer.enabled = true;				
			}
			else
			{
				GameObject.Find("cut").GetComponent<SpriteRenderer>().sprite = sprite[intCut];
				intCut++;
			}
		}
	}
}
