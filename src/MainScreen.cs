/*
 * Watches for a click on the play button, then shows its pressed image, plays the attached sound
 * and requests the patient selection scene.
 */
using UnityEngine;

public class MainScreen : MonoBehaviour
{
	public GameObject btnPressed;
	// Use this for initialization
	void Start ()
	{		
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (Input.GetMouseButtonDown(0)) {
			Vector2 touchPos = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
			Vector2 wp = Camera.main.ScreenToWorldPoint(touchPos);
			// A zero-direction ray picks the collider under the click.
			RaycastHit2D hit = Physics2D.Raycast(wp, Vector2.zero);

			if(hit)
			{
				if(hit.transform.name.Equals("btnPlay"))
				{
					GameObject.Find ("play-pressed").renderer.enabled = true;
					Application.LoadLevel("PatientSelection");
					audio.Play();
				}
			}
		}
	}
}
