/*
 * Drags a spray tool after the pointer and counts each "germ"-tagged object it touches. After five
 * germs it stops following, glides back to btnGermkiller, shows it, moves the stored "flappy"
 * value from "1" to "2" and removes itself.
 */
using UnityEngine;

public class GermKiller : MonoBehaviour
{
	public Camera cam;

	private float maxWidth;
	private float maxHeight;
	private int intGerm;
	private int stopDrag;

	void Start ()
	{
		intGerm = 0;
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

		if(intGerm >= 5)
		{
			stopDrag = 1;
			transform.position = Vector3.MoveTowards (transform.position, GameObject.Find("btnGermkiller").transform.position, Time.deltaTime * 5);

			if(transform.position == GameObject.Find("btnGermkiller").transform.position)
			{
				GameObject.Find("btnGermkiller").renderer.enabled = true;
				
				// Only a "flappy" value of "1" is advanced; any other value is left as it is.
				if(PlayerPrefs.GetString("flappy").Equals ("1"))
				{
					PlayerPrefs.SetString ("flappy", "2");
				}
				
				Destroy(transform.gameObject);
			}
		}
	}

	void OnTriggerEnter2D(Collider2D col)
	{
		if(col.transform.tag.Equals("germ"))
		{
			// Turning off kinematic hands the germ to the physics engine, and disabling its
			// collider stops the same germ from being counted twice.
			col.attachedRigidbody.isKinematic = false;
			col.collider2D.enabled = false;
			string nameAnim = col.transform.name + "anim";
			// Each germ's companion object is found by adding "anim" to its name.
			Destroy(GameObject.Find(nameAnim));
			intGerm++;
		}
	}
}
