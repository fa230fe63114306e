/*
 * Shows the end screen. The background follows the stored "Selection", an "updates" panel with a
 * close button appears after one second, and fireworks keep spawning about every second. Closing
 * the panel lets the home and restart buttons respond, and restart reloads the checkup scene for
 * the current selection.
 */
using UnityEngine;

public class Gameover : MonoBehaviour
{
    public GameObject firework;
    
    private float fireworktime;

	public Sprite[] bg;
    private float timer;

	void Start()
	{
		fireworktime = 0;

		// A "Selection" of "1", or any other value, keeps the scene's own background.
		if(PlayerPrefs.GetString("Selection").Equals ("2"))
		{
			GameObject.Find ("bg").GetComponent<SpriteRenderer>().sprite = bg[0];
		}

		if(PlayerPrefs.GetString("Selection").Equals ("3"))
		{
			GameObject.Find ("bg").GetComponent<SpriteRenderer>().sprite = bg[1];
		}
	}

	void Update ()
    {
		timer+=Time.deltaTime;
        
        // timer is never reset, so this runs every frame after the first second until "updates" is
        // destroyed; after that, Find returns null and the block stops.
        if(timer > 1f && GameObject.Find("updates"))
        {
            GameObject.Find ("updates").renderer.enabled = true;
            GameObject.Find ("btnCross").renderer.enabled = true;
            GameObject.Find ("btnCross").collider2D.enabled = true;
        }
		
		if(Input.GetMouseButtonDown(0))
		{
			Vector2 touchPos = new Vector2 (Input.mousePosition.x, Input.mousePosition.y);	
			
			RaycastHit2D hitInformation = Physics2D.Raycast(Camera.main.ScreenToWorldPoint (touchPos), Vector2.zero);
			if (hitInformation)
			{
				if(hitInformation.transform.name.Equals ("btnCross"))
				{
					// Only the colliders are switched on here, and a collider is what lets home
					// and restart be hit by the tap raycast.
					GameObject.Find ("btnHome").collider2D.enabled = true;
					GameObject.Find ("btnRestart").collider2D.enabled = true;
					Destroy (GameObject.Find ("updates"));
				}

                if(hitInformation.transform.name.Equals ("btnHome"))
                {
					Application.LoadLevel ("PatientSelection");
                }

				if(hitInformation.transform.name.Equals ("btnRestart"))
				{
					if(PlayerPrefs.GetString("Selection").Equals ("1"))
					{
						Application.LoadLevel("InitialCheckup1");
					}
					else if(PlayerPrefs.GetString("Selection").Equals ("2"))
					{
						Application.LoadLevel("InitialCheckup2");
					}
					else if(PlayerPrefs.GetString("Selection").Equals ("3"))
					{
						Application.LoadLevel("InitialCheckup3");
					}

				}
			}
		}
		
		// Unlike the dress-up and checkup screens, fireworks here need no condition.
		fireworktime+=Time.deltaTime;
		if(fireworktime>1f)
        {
			Vector3 randomPos = Camera.main.ScreenToWorldPoint(new Vector3(Random.Range(0,Screen.width), Random.Range(0,Screen.height), Camera.main.farClipPlane /2));
			GameObject clone = Instantiate (firework, randomPos, Quaternion.identity) as GameObject;
			clone.renderer.sortingLayerName = "controls";
			
			fireworktime = 0;
		}
    }
}
