/*
 * Handles taps on the checkup screen. Tapping btnInjection, btnStetho or btnBpmeter replaces that
 * button with the matching prefab from controls at the same spot. Once btnNext becomes visible a
 * firework spawns about every second, and tapping btnNext loads the LoadingScreen scene.
 */
using UnityEngine;

public class InitialCheckup : MonoBehaviour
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
			
			RaycastHit2D hitInformation = Physics2D.Raycast(Camera.main.ScreenToWorldPoint (touchPos), Vector2.zero);
			if (hitInformation)
			{
				if(hitInformation.transform.name.Equals ("btnInjection"))
				{
					Destroy (hitInformation.transform.gameObject);
					// The button is destroyed only at the end of the frame, so its position is
					// still valid here.
					Instantiate(controls[0], hitInformation.transform.position, Quaternion.identity);
				}
				else if(hitInformation.transform.name.Equals ("btnStetho"))
				{
					Destroy (hitInformation.transform.gameObject);
					Instantiate(controls[1], hitInformation.transform.position, Quaternion.identity);
				}
				else if(hitInformation.transform.name.Equals ("btnBpmeter"))
				{
					Destroy (hitInformation.transform.gameObject);
					Instantiate(controls[2], hitInformation.transform.position, Quaternion.identity);
				}
				else if(hitInformation.transform.name.Equals ("btnNext"))
				{
					Application.LoadLevel("LoadingScreen");
				}
			}
		}

		// Find runs every frame, so the scene must contain btnNext even while it is hidden.
		if(GameObject.Find ("btnNext").renderer.enabled)
		{
			fireworktime+=Time.deltaTime;
			// The timer goes back to zero instead of carrying over, so fireworks come slightly
			// more than a second apart.
			if(fireworktime>1f)
			{
				if(ifSuccess==0)
				{
					ifSuccess=1;
				}

				Vector3 randomPos = Camera.main.ScreenToWorldPoint(new Vector3(Random.Range(0,Screen.width), Random.Range(0,Screen.height), Camera.main.farClipPlane /2));
				GameObject clone = Instantiate (firework, randomPos, Quaternion.identity) as GameObject;
				clone.renderer.sortingLayerName = "controls";
				
				fireworktime = 0;
			}
		}

    }
}
