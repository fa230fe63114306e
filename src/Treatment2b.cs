/*
 * Runs a tissue, cream and X-ray sequence in which each tap enables the next button's collider,
 * spawns a controls prefab and swaps sprites for animations. The X-ray tap slides the object named
 * base to pos2, where germ prefabs appear every 0.7 s until the PlayerPrefs germs counter, zeroed
 * in Start and read each frame, passes 20. Then all germ-tagged objects are destroyed, isFinished
 * is incremented once and btnNext is shown, starting fireworks and leading to Gameover with
 * Level_Active set to 3.
 */
using UnityEngine;

public class Treatment2b : MonoBehaviour {
	public GameObject[] controls;
	public GameObject firework;
	public GameObject germ;
	private float fireworktime;
	private int intControl;
	private int intPlast;
	private int ifSuccess;
	private float timer;
	private int move;

	// Use this for initialization
	void Start () {
		fireworktime = 0;
		ifSuccess = 0;
		move = 0;
		intControl = 0;
		PlayerPrefs.SetInt ("isFinished", 0);
		PlayerPrefs.SetInt ("germs", 0);
		Debug.Log ("Start: " + PlayerPrefs.GetInt("isFinished"));
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetMouseButtonDown (0)) {
			Vector2 clickpos = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
			Vector2 camClick = Camera.main.ScreenToWorldPoint(clickpos);
			RaycastHit2D hit2d = Physics2D.Raycast(camClick, Vector2.zero);
			
			if(hit2d){
				if(hit2d.transform.name.Equals("btnTissue") && intControl==0){
					hit2d.transform.renderer.enabled=false;
					hit2d.transform.collider2D.enabled=false;
					
					GameObject.Find("btnCream").collider2D.enabled=true;

					intControl=1;

					Instantiate(controls[0],hit2d.transform.position,Quaternion.identity);

					for(int i=1; i<3; i++){
						GameObject.Find("blood"+i).renderer.enabled=false;
						GameObject.Find("blood"+i+"anim").renderer.enabled=true;
					}

				}else if(hit2d.transform.name.Equals("btnCream") && intControl==1 && GameObject.Find ("tissue(Clone)")==null){
					hit2d.transform.renderer.enabled=false;
					hit2d.transform.collider2D.enabled=false;
					
					GameObject.Find("btnXray").collider2D.enabled=true;

					intControl=2;

					Instantiate(controls[1],hit2d.transform.position,Quaternion.identity);

					for(int i=1; i<5; i++){
						GameObject.Find("itch"+i).renderer.enabled=false;
						GameObject.Find("itch"+i+"anim").renderer.enabled=true;
						GameObject.Find("itch"+i+"anim").collider2D.enabled=true;
					}
				}else if(hit2d.transform.name.Equals("btnXray")){

					// Not gated by intControl; move 1 starts the slide below, and resetting timer
					// restarts the germ interval.
					move = 1;
					timer=0;
				}else if(hit2d.transform.name.Equals("btnNext")){

					PlayerPrefs.SetInt("Level_Active",3);
					Application.LoadLevel("Gameover");
				}
			}
		}
				
		if (move == 1) {
			// Using Time.deltaTime as the step moves base at one world unit per second.
			GameObject.Find ("base").transform.position = Vector3.MoveTowards (GameObject.Find ("base").transform.position, GameObject.Find ("pos2").transform.position, Time.deltaTime);
		}

		// Exact equality holds because MoveTowards lands exactly on the target once it is within
		// one step; spawning stops at 21 germs, which matches the greater-than-20 check below.
		if (GameObject.Find ("base").transform.position == GameObject.Find ("pos2").transform.position && PlayerPrefs.GetInt("germs")<21) {
			timer+=Time.deltaTime;

			if(timer>0.7){
				// Random point in the rectangle spanning border1 to border2 horizontally and
				// border1 to border3 vertically, at base's depth.
				Vector3 pos=new Vector3 (Random.Range (GameObject.Find ("border1").transform.position.x, GameObject.Find ("border2").transform.position.x),Random.Range (GameObject.Find ("border1").transform.position.y, GameObject.Find ("border3").transform.position.y), GameObject.Find ("base").transform.position.z);
				// Here base is the C# keyword, so the rotation comes from this script's own
				// transform, not from the object named base.
				Instantiate(germ, pos, base.transform.rotation);
				timer = 0;
			}
		}

		if (PlayerPrefs.GetInt ("germs") > 20) {
			GameObject[] germs = GameObject.FindGameObjectsWithTag("germ");

			for(int i=0; i<germs.Length; i++){
				Destroy(germs[i]);
			}

			// Checking move 1 and then setting it to 2 makes the increment and the reveal happen
			// once, while the germ cleanup above repeats every frame.
			if (move == 1) {
				PlayerPrefs.SetInt ("isFinished", PlayerPrefs.GetInt ("isFinished") + 1);
				GameObject.Find ("btnNext").renderer.enabled = true;
				GameObject.Find ("btnNext").collider2D.enabled = true;
				move=2;
			}
		}

		if (GameObject.Find ("btnNext").renderer.enabled == true) {
			fireworktime +=Time.deltaTime;

			if(fireworktime >1){
				
				if (ifSuccess == 0) {
					ifSuccess=1;
				}

				Vector3 pos=Camera.main.ScreenToWorldPoint(new Vector3(Random.Range(0, Screen.width), Random.Range(0, Screen.height), Camera.main.farClipPlane/2));
				GameObject clone = Instantiate(firework, pos, Quaternion.identity) as GameObject;
				clone.renderer.sortingLayerName = "controls";
				fireworktime = 0;
			}
		}
	}

}
