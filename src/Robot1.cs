/*
 * Lets the player drag whatever collider is clicked toward the mouse, clamped to the screen, until
 * the button is released. Robot1Obj raises counter and ends the drag whenever a piece meets its
 * same-named slot. At 20, btnNext is shown and made clickable, and fireworks then spawn once per
 * second. Clicking btnNext loads PatientSelection.
 */
using UnityEngine;

public class Robot1 : MonoBehaviour
{
	public Camera cam;
	private float maxWidth;
	private float maxHeight;
	public GameObject temp;
	public int startDrag;
	public int counter;
	/// <summary>
	/// The screen corner is converted once in Start. The per-object clamp limits are derived from
	/// it at grab time.
	/// </summary>
	private Vector3 upperCorner;
	private Vector3 worldPoint;
	public GameObject firework;
	private float fireworktime;
    void Start()
    {
    	if (cam == null){cam = Camera.main;}
    	upperCorner = new Vector3(Screen.width, Screen.height,0);
		worldPoint = cam.ScreenToWorldPoint(upperCorner);
		counter = 0;
		startDrag = 0;
		temp = null;
		fireworktime = 0;
    }
	void Update () 
	{
		clickButtons();
		if(startDrag == 1)
			{
				Vector3 pos = cam.ScreenToWorldPoint(Input.mousePosition);
				Vector3 newPos = new Vector3(pos.x, pos.y, 0);
				float posX = Mathf.Clamp(newPos.x, -maxWidth, maxWidth);
				float posY = Mathf.Clamp(newPos.y, -maxHeight, maxHeight);
				newPos = new Vector3(posX,posY,newPos.z);
				// The dragged object moves at 5 units per second, much slower than the single-tool
				// scripts use.
				temp.transform.position = Vector3.MoveTowards(temp.transform.position,newPos, Time.deltaTime*5);
			}
		// Exact equality fires only on 20. Once btnNext is revealed, the firework block keeps
		// running from its renderer state.
		if(counter == 20)
		{
			GameObject.Find("btnNext").GetComponent<Renderer>().enabled = true;
			GameObject.Find("btnNext").transform.GetComponent<Collider2D>().enabled = true;
		}
		if(GameObject.Find("btnNext").GetComponent<Renderer>().enabled)
		{
			fireworktime += Time.deltaTime;
			if(fireworktime > 1.0f)
			{
					Vector3 randomPos;
					// Half the far clip distance puts the random point in front of the camera,
					// inside its view.
					randomPos = Camera.main.ScreenToWorldPoint(new Vector3(Random.Range(0, Screen.width), Random.Range(0, Screen.height), Camera.main.farClipPlane / 2));
					GameObject clone = Instantiate(firework,randomPos, Quaternion.identity) as GameObject;
					clone.GetComponent<Renderer>().sortingLayerName = "controls";
					fireworktime = 0;
			}
		}
	}
	void clickButtons()
	{
		if(Input.GetMouseButtonDown(0))
			{
				Vector2 touchPos = new Vector2(Input.mousePosition.x,Input.mousePosition.y);
				// Zero-direction raycast: hits only the collider under the click point.
				RaycastHit2D hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(touchPos),Vector2.zero);
				
				if(hit)
				{
					if(hit.transform.name.Equals("btnNext"))
					{
						Application.LoadLevel("PatientSelection");
					}
					else
					{
						startDrag = 1;
						temp = hit.transform.gameObject;
					    // The limits are recomputed for each grabbed object, so larger pieces get
					    // a tighter clamp.
					    float objectWidth = temp.GetComponent<Renderer>().bounds.extents.x; 
					    float objectHeight = temp.GetComponent<Renderer>().bounds.extents.y; 
					    maxWidth = worldPoint.x - objectWidth;
					    maxHeight = worldPoint.y - objectHeight;
					}

				}
			}
		if(Input.GetMouseButtonUp(0))
			{
				// Releasing clears temp, so the drag block never moves a stale object.
				startDrag = 0;
				temp = null;
			}
	}
}
