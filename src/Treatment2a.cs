/*
 * Runs a three-step tap sequence: btnBandege, then btnPlas, then btnPimple, each gated by
 * intControl and by the previous tool's clone being gone, hides the tapped button, spawns a
 * controls prefab in its place and swaps static sprites for animated ones. Completion is polled
 * from the PlayerPrefs key isFinished, zeroed in Start; when it reads 3, btnNext is revealed,
 * which starts the firework loop and, when tapped, loads Treatment2b.
 */
using UnityEngine;

public class Treatment2a : MonoBehaviour {
	public GameObject[] controls;
	public GameObject firework;
	private float fireworktime;
	private int intControl;
	private int intPlast;
	private int ifSuccess;

	// Use this for initialization
	void Start () {
		PlayerPrefs.SetInt ("isFinished", 0);
		fireworktime = 0;
		ifSuccess = 0;
		intControl = 0;
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetMouseButtonDown (0)) {
			Vector2 clickpos = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
			// A 2D raycast with a zero direction returns the collider under the clicked world
			// point, if there is one.
			Vector2 camClick = Camera.main.ScreenToWorldPoint(clickpos);
			RaycastHit2D hit2d = Physics2D.Raycast(camClick, Vector2.zero);
		
			if(hit2d){
				// Needs intControl 1 from the bandage step and no object named bandage(Clone) left
				// in the scene, so the previous tool must have removed itself first.
				if(hit2d.transform.name.Equals("btnPlas") && intControl==1 && GameObject.Find ("bandage(Clone)")==null){
					hit2d.transform.renderer.enabled=false;
					hit2d.transform.collider2D.enabled=false;
					
					Instantiate(controls[2],hit2d.transform.position,Quaternion.identity);
					
					intControl=2;
					
					// throne1 to throne4 are looked up without null checks, so all four must exist
					// in the scene.
					for(int i=1; i<5; i++){
						GameObject.Find("throne"+i).renderer.enabled=false;
						GameObject.Find("throne"+i+"anim").renderer.enabled=true;
						GameObject.Find("throne"+i+"anim").collider2D.enabled=true;
					}
				}else if(hit2d.transform.name.Equals("btnBandege") && intControl==0){
					hit2d.transform.renderer.enabled=false;
					hit2d.transform.collider2D.enabled=false;
					
					GameObject.Find ("swollenanim").renderer.enabled=true;
					GameObject.Find ("swollen").renderer.enabled=false;
					
					Instantiate(controls[0],hit2d.transform.position,Quaternion.identity);
					
					intControl=1;
				}else if(hit2d.transform.name.Equals("btnPimple") && intControl==2 && GameObject.Find ("plas(Clone)")==null){
					hit2d.transform.collider2D.enabled=false;
					hit2d.transform.renderer.enabled=false;

					Instantiate(controls[1],hit2d.transform.position,Quaternion.identity);

					// Unlike the throne loop, missing pimple objects are skipped here.
					for(int i=1; i<5; i++){
						if(GameObject.Find ("pimple"+i)!=null){
							GameObject.Find ("pimple"+i).renderer.enabled=false;	
						}
						
						if(GameObject.Find ("pimple"+i+"anim")!=null){
							GameObject.Find ("pimple"+i+"anim").renderer.enabled=true;
						}
					}
				}else if(hit2d.transform.name.Equals("btnNext")){
					Application.LoadLevel("Treatment2b");
				}
			}
		}


		if (PlayerPrefs.GetInt ("isFinished") == 3) {
			GameObject.Find ("btnNext").renderer.enabled = true;
			GameObject.Find ("btnNext").collider2D.enabled = true;
		}

		// btnNext's visible renderer serves as the finished flag; once it shows, one firework
		// spawns each time more than a second has accumulated.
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
