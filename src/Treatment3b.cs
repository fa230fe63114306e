/*
 * Handles four tool buttons and coordinates with other scripts through two PlayerPrefs strings,
 * flappy and stitch, both reset to 0 in Start. Tapping btnGermkiller sets flappy to 1; when flappy
 * reads 2, a flappy prefab spawns once at baseposition and the flag moves to 3. When stitch reads
 * 1, four sprites are played on open in half-second steps, after which btnStitching becomes
 * tappable again with its animated variant shown. btnNext loads Gameover, and its visible renderer
 * drives the fireworks.
 */
using UnityEngine;

public class Treatment3b : MonoBehaviour {
	public Sprite[] sprite;
	public GameObject[] controls;
	public GameObject flappy;
	public GameObject firework;
	private float fireworktime;
	private int intPlast;
	private int ifSuccess;
	private float timer;
	private int intsprite;

	// Use this for initialization
	void Start () {
		PlayerPrefs.SetString ("flappy", "0");
		PlayerPrefs.SetString ("stitch", "0");
		fireworktime = 0;
		ifSuccess = 0;
		timer = 0;
		intsprite = 0;
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetMouseButtonDown (0)) {
			Vector2 clickpos = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
			Vector2 camClick = Camera.main.ScreenToWorldPoint(clickpos);
			RaycastHit2D hit2d = Physics2D.Raycast(camClick, Vector2.zero);
			
			if(hit2d){
				if(hit2d.transform.name.Equals("btnGermkiller")){
					hit2d.transform.renderer.enabled=false;
					hit2d.transform.collider2D.enabled=false;
					
					Instantiate(controls[0],hit2d.transform.position,Quaternion.identity);
					Destroy (GameObject.Find(hit2d.transform.name+"anim"));

					// germ1 to germ5 must all exist, since each Find result is used directly; the
					// animated copies are the ones that get colliders.
					for(int i=1; i<6; i++){
						GameObject.Find("germ"+i).renderer.enabled=false;
						GameObject.Find("germ"+i+"anim").renderer.enabled=true;
						GameObject.Find("germ"+i+"anim").collider2D.enabled=true;
					}

					PlayerPrefs.SetString ("flappy", "1");

				}else if(hit2d.transform.name.Equals("btnInjection")){
					hit2d.transform.renderer.enabled=false;
					hit2d.transform.collider2D.enabled=false;
					
					Instantiate(controls[1],hit2d.transform.position,Quaternion.identity);
					Destroy (GameObject.Find(hit2d.transform.name+"anim"));

					// Here the colliders are enabled on the static swollen1 to swollen3, not on
					// the animated copies.
					for(int i=1; i<4; i++){
						GameObject.Find("swollen"+i).renderer.enabled=false;
						GameObject.Find("swollen"+i).collider2D.enabled=true;
						GameObject.Find("swollen"+i+"anim").renderer.enabled=true;
					}
				}else if(hit2d.transform.name.Equals("btnHand")){
					hit2d.transform.renderer.enabled=false;
					hit2d.transform.collider2D.enabled=false;
					
					Instantiate(controls[2],hit2d.transform.position,Quaternion.identity);
					Destroy (GameObject.Find(hit2d.transform.name+"anim"));

					// As with swollen, food1 to food3 keep the enabled colliders while only their
					// animated copies are shown.
					for(int i=1; i<4; i++){
						GameObject.Find("food"+i).renderer.enabled=false;
						GameObject.Find("food"+i+"anim").renderer.enabled=true;
						GameObject.Find("food"+i).collider2D.enabled=true;
					}
				}else if(hit2d.transform.name.Equals("btnStitching")){
					hit2d.transform.renderer.enabled=false;
					hit2d.transform.collider2D.enabled=false;
					
					Instantiate(controls[3],hit2d.transform.position,Quaternion.identity);
					Destroy (GameObject.Find(hit2d.transform.name+"anim"));
				}else if(hit2d.transform.name.Equals("btnNext")){
					Application.LoadLevel("Gameover");
				}
			}
		}

		// Setting flappy to 3 right after spawning stops this block from spawning again on the
		// next frame.
		if (PlayerPrefs.GetString ("flappy").Equals ("2")) {
			Instantiate(flappy, GameObject.Find ("baseposition").transform.position, Quaternion.identity);
			PlayerPrefs.SetString ("flappy", "3");
		}

		if (PlayerPrefs.GetString ("stitch").Equals ("1")) {
			timer +=Time.deltaTime;

			// Each step needs more than 0.5 s, so sprite[0] to sprite[3] appear at about 0.5, 1.0,
			// 1.5 and 2.0 s; the sprite array needs at least four entries.
			if(timer >0.5 && intsprite<4){
				GameObject.Find ("open").GetComponent<SpriteRenderer>().sprite = sprite[intsprite];
				timer = 0;
				intsprite ++;
			}else if(intsprite ==4){
				PlayerPrefs.SetString ("stitch", "0");
				GameObject.Find ("btnStitching").collider2D.enabled = true;
				GameObject.Find ("btnStitching").renderer.enabled = false;
				GameObject.Find ("btnStitchinganim").renderer.enabled = true;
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
