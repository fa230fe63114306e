/*
 * Moves a spawned clothing piece after the pointer inside the screen. When the piece overlaps its
 * matching slot, it shows the slot, unlocks the next button and removes itself. The slots chain
 * cap, stethoscope, coat and mask, and the mask unlocks btnNext, which starts DoctorDressup's
 * fireworks.
 */
using UnityEngine;

public class DressupObject : MonoBehaviour
{
    public Camera cam;

    float maxWidth;
    float maxHeight;

    void Start ()
    {
		if(cam==null){
		cam = Camera.main;
		}
		
        Vector3 upperCorner = new Vector3 (Screen.width, Screen.height, 0.0f);
        Vector3 worldPoint = cam.ScreenToWorldPoint (upperCorner);
        float objectWidth = renderer.bounds.extents.x; 
        float objectHeight = renderer.bounds.extents.y;

        // The limits are the world-space screen corner minus the sprite's half size, applied the
        // same way on both sides of the origin.
        maxWidth = worldPoint.x - objectWidth;
        maxHeight = worldPoint.y - objectHeight;
    }
    
    void Update ()
    {

		Vector3 mousePosition = cam.ScreenToWorldPoint (Input.mousePosition);
        Vector3 position = new Vector3 (mousePosition.x, mousePosition.y, 0);

        float viewPositionX = Mathf.Clamp (position.x, -maxWidth, maxWidth);
        float viewPositionY = Mathf.Clamp (position.y, -maxHeight, maxHeight);

        position = new Vector3 (viewPositionX, viewPositionY, position.z);

        // Follows the pointer at up to 30 units per second instead of jumping to it.
        transform.position = Vector3.MoveTowards (transform.position, position, Time.deltaTime * 30);

    }

	void OnTriggerEnter2D(Collider2D col)
	{
		// Instantiate adds "(Clone)" to the prefab name, so each piece fits only its own slot, and
		// a piece passing over another slot is ignored.
		if(col.transform.name.Equals("cap-pos") && transform.name.Equals ("capdressup(Clone)"))
		{
			col.renderer.enabled = true;
			GameObject.Find ("btnStethoscope").renderer.enabled = true;
			GameObject.Find ("btnStethoscope").collider2D.enabled = true;
			Destroy(transform.gameObject);
		}
		else if(col.transform.name.Equals("stetho-pos") && transform.name.Equals ("stethodressup(Clone)"))
		{
			col.renderer.enabled = true;
			GameObject.Find ("btnCoat").renderer.enabled = true;
			GameObject.Find ("btnCoat").collider2D.enabled = true;
			Destroy(transform.gameObject);
		}
		else if(col.transform.name.Equals("coat-pos") && transform.name.Equals ("coatdressup(Clone)"))
		{
			col.renderer.enabled = true;
			GameObject.Find ("btnMask").renderer.enabled = true;
			GameObject.Find ("btnMask").collider2D.enabled = true;
			Destroy(transform.gameObject);
		}
		else if(col.transform.name.Equals("mask-pos") && transform.name.Equals ("maskdressup(Clone)"))
		{
			col.renderer.enabled = true;
			// The mask is the last piece, so it reveals btnNext instead of another clothing
			// button.
			GameObject.Find ("btnNext").renderer.enabled = true;
			GameObject.Find ("btnNext").collider2D.enabled = true;
			Destroy(transform.gameObject);
		}
	}
}
