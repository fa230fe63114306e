/*
 * On each click, this runs a fixed order of tool buttons: btnHammer, btnSpray, btnCrack, btnCell,
 * btnScrew, btnMagnit. Each button reacts only when intControl equals its step, 0 to 5. It then
 * spawns the matching controls prefab at the button, destroys the button and moves to the next
 * step. Some steps swap crack, screw or metal objects 1–4 for their anim versions, or start the
 * cell cover moving. Each frame it also moves the cover through the movecellcover states, spawns
 * fireworks while btnNext is visible, and slides controls[6] to oilpos2 while the Oil component's
 * startoil is 1.
 */
using UnityEngine;

public class RedRobot1 : MonoBehaviour {
	public GameObject[] controls;
	private int intControl;
	public int movecellcover;
	public GameObject firework;
	private float fireworktime;
	// Use this for initialization
	void Start () {
		fireworktime = 0;
	}
	
	// Update is called once per frame
	void Update () {
		// The lookup runs every frame, and oil is read unconditionally below, so an object tagged
		// "oil" with an Oil component must exist.
		Oil oil = GameObject.FindGameObjectWithTag("oil").GetComponent("Oil") as Oil;
		if(Input.GetMouseButtonDown(0))
		{
			Vector2 touchPos = new Vector2(Input.mousePosition.x,Input.mousePosition.y);
			// A raycast with a zero direction returns the collider lying under the clicked world
			// point.
			RaycastHit2D hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(touchPos),Vector2.zero);
			Debug.Log("Hammer");
			if(hit)
			{
					// Each button name is paired with its step value, so clicking a button out of
					// order does nothing and the button stays.
					if(hit.transform.name.Equals("btnHammer") && intControl==0)
					{
						Instantiate(controls[0], hit.transform.position, Quaternion.identity);
						Destroy(hit.transform.gameObject);
						intControl = 1;
					}
					if(hit.transform.name.Equals("btnSpray") && intControl==1)
					{
						Instantiate(controls[1], hit.transform.position, Quaternion.identity);
						Destroy(hit.transform.gameObject);
						intControl = 2;
					}
					if(hit.transform.name.Equals("btnCrack") && intControl==2)
					{
						Instantiate(controls[2], hit.transform.position, Quaternion.identity);
						Destroy(hit.transform.gameObject);
						intControl = 3;
						// Loops from i = 1 to 4, covering crack1 to crack4 and their anim objects.
						for(int i=1;i<5;i++)
						{
							GameObject.Find("crack"+i).GetComponent<Renderer>().enabled = false;
							GameObject.Find("crack"+i+"anim").GetComponent<Renderer>().enabled = true;
						}
					}
					if(hit.transform.name.Equals("btnCell") && intControl==3)
					{
						Instantiate(controls[3], hit.transform.position, Quaternion.identity);
						Destroy(hit.transform.gameObject);
						intControl = 4;
						movecellcover = 1;
					}
					if(hit.transform.name.Equals("btnScrew") && intControl==4)
					{
						Instantiate(controls[4], hit.transform.position, Quaternion.identity);
						Destroy(hit.transform.gameObject);
						intControl = 5;
						for(int i=1;i<5;i++)
						{
							GameObject.Find("screw"+i).GetComponent<Renderer>().enabled = false;
							GameObject.Find("screw"+i+"anim").GetComponent<Renderer>().enabled = true;
						}
					}
					if(hit.transform.name.Equals("btnMagnit") && intControl==5)
					{
						Instantiate(controls[5], hit.transform.position, Quaternion.identity);
						Destroy(hit.transform.gameObject);
						intControl = 6;
						for(int i=1;i<5;i++)
						{
							GameObject.Find("metal"+i).GetComponent<Renderer>().enabled = false;
							GameObject.Find("metal"+i+"anim").GetComponent<Renderer>().enabled = true;
						}
					}

					// Unlike the tool buttons, this check ignores the step value.
					if(hit.transform.name.Equals("energyoil"))
					{		
						oil.stopDrag = 1;
					}
					else if(hit.transform.name.Equals("btnNext"))
					{
						Application.LoadLevel("PatientSelection");
					}
			}
		}
		// State 1 raises the cover toward coverup. State 2 returns it to cell and switches to
		// state 3 on arrival, which stops all movement.
		if(movecellcover == 1)
		{
			GameObject.Find("cover").transform.position = Vector3.MoveTowards(GameObject.Find("cover").transform.position,GameObject.Find("coverup").transform.position,Time.deltaTime);
		}
		if(movecellcover == 2)
		{
			GameObject.Find("cover").transform.position = Vector3.MoveTowards(GameObject.Find("cover").transform.position,GameObject.Find("cell").transform.position,Time.deltaTime);
			if(GameObject.Find("cover").transform.position == GameObject.Find("cell").transform.position)
			{
				movecellcover = 3;
			}
		}

		if(GameObject.Find("btnNext").GetComponent<Renderer>().enabled)
		{
			fireworktime += Time.deltaTime;
			if(fireworktime > 1.0f)
			{
					Vector3 randomPos;
					// Using half the far clip distance as z places the random screen point inside
					// the camera's view volume.
					randomPos = Camera.main.ScreenToWorldPoint(new Vector3(Random.Range(0, Screen.width), Random.Range(0, Screen.height), Camera.main.farClipPlane / 2));
					GameObject clone = Instantiate(firework,randomPos, Quaternion.identity) as GameObject;
					// The "controls" sorting layer sets the draw order of the fireworks among
					// sprites.
					clone.GetComponent<Renderer>().sortingLayerName = "controls";
					fireworktime = 0;
			}
		}
		// startoil 1 slides controls[6] at one unit per second. On arrival it enables the object's
		// collider and sets startoil to 2, which stops the move.
		if(oil.startoil == 1)
		{
			controls[6].transform.position = Vector3.MoveTowards(controls[6].transform.position,GameObject.Find("oilpos2").transform.position,Time.deltaTime);
			if(controls[6].transform.position == GameObject.Find("oilpos2").transform.position)
			{
				controls[6].transform.GetComponent<Collider2D>().enabled = true;
				oil.startoil = 2;
			}
		}
	}
}
