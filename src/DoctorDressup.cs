/*
 * Handles taps on the dress-up screen. Each clothing button is replaced by a draggable copy of its
 * prefab, which DressupObject drops into its slot to unlock the next button. Once btnNext is
 * visible a firework spawns about every second, and tapping btnNext loads the checkup scene for
 * the stored "Selection" string.
 */
using UnityEngine;

public class DoctorDressup : MonoBehaviour
{
    public GameObject[] controls;
	public GameObject firework;

	private float fireworktime;

	private int intControl;
	private int intPlast;
	private int ifSuccess;

	void Start()
	{
		fireworktime = 0f;
		ifSuccess = 0;
	}

	void Update ()
    {
		if(Input.GetMouseButtonDown(0))
		{
			Vector2 touchPos = new Vector2 (Input.mousePosition.x, Input.mousePosition.y);	
			
			// A zero-length ray returns the collider under the tapped point.
			RaycastHit2D hitInformation = Physics2D.Raycast(Camera.main.ScreenToWorldPoint (touchPos), Vector2.zero);
			if (hitInformation)
			{
				if(hitInformation.transform.name.Equals ("btnCap"))
				{
					// Destroy takes effect at the end of the frame, so the next line can still
					// read the button's position.
					Destroy (hitInformation.transform.gameObject);
					Instantiate(controls[0], hitInformation.transform.position, Quaternion.identity);

				}
				else if(hitInformation.transform.name.Equals ("btnStethoscope"))
				{
					Destroy (hitInformation.transform.gameObject);
					Instantiate(controls[1], hitInformation.transform.position, Quaternion.identity);
				}
				else if(hitInformation.transform.name.Equals ("btnCoat"))
				{
					Destroy (hitInformation.transform.gameObject);
					Instantiate(controls[2], hitInformation.transform.position, Quaternion.identity);
				}
				else if(hitInformation.transform.name.Equals ("btnMask"))
				{
					Destroy (hitInformation.transform.gameObject);
					Instantiate(controls[3], hitInformation.transform.position, Quaternion.identity);
				}
				else if(hitInformation.transform.name.Equals ("btnNext"))
				{
					// A "Selection" other than "1", "2" or "3" leaves the scene unchanged.
					if(PlayerPrefs.GetString("Selection").Equals ("1"))
					{
						Application.LoadLevel("InitialCheckup1");
					}

					if(PlayerPrefs.GetString("Selection").Equals ("2"))
					{
						Application.LoadLevel("InitialCheckup2");
					}

					if(PlayerPrefs.GetString("Selection").Equals ("3"))
					{
						Application.LoadLevel("InitialCheckup3");
					}
					
				}
			}
		}
		
		if(GameObject.Find ("btnNext").renderer.enabled)
		{
			fireworktime+=Time.deltaTime;
			if(fireworktime>1f)
			{
				if(ifSuccess==0)
				{
					ifSuccess=1;
				}

				// Random pixel point turned into world space at half the far clip distance; the
				// int overload of Random.Range excludes Screen.width and Screen.height.
				Vector3 randomPos = Camera.main.ScreenToWorldPoint(new Vector3(Random.Range(0,Screen.width), Random.Range(0,Screen.height), Camera.main.farClipPlane /2));
				GameObject clone = Instantiate (firework, randomPos, Quaternion.identity) as GameObject;
				clone.renderer.sortingLayerName = "controls";
				
				fireworktime = 0;
			}
		}


    }
}
