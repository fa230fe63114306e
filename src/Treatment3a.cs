/*
 * Handles four one-shot tool taps in any order: scissor, cutter, tissue and opener each hide and
 * disable the tapped object, spawn controls[0] to controls[3] at its position and destroy the
 * object with the same name plus anim. btnNext loads Treatment3b, and while btnNext is visible a
 * firework spawns at a random screen point roughly every second.
 */
using UnityEngine;

public class Treatment3a : MonoBehaviour {
	public GameObject[] controls;
	public GameObject firework;
	private float fireworktime;
	private int intControl;
	private int intPlast;
	private int ifSuccess;
	
	// Use this for initialization
	void Start () {
		fireworktime = 0;
		ifSuccess = 0;
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetMouseButtonDown (0)) {
			Vector2 clickpos = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
			Vector2 camClick = Camera.main.ScreenToWorldPoint(clickpos);
			RaycastHit2D hit2d = Physics2D.Raycast(camClick, Vector2.zero);
			
			if(hit2d){
				// Disabling the collider keeps the same tool from being raycast and spawned twice.
				if(hit2d.transform.name.Equals("scissor")){
					hit2d.transform.renderer.enabled=false;
					hit2d.transform.collider2D.enabled=false;
					
					Instantiate(controls[0],hit2d.transform.position,Quaternion.identity);
					Destroy (GameObject.Find(hit2d.transform.name+"anim"));
				}else if(hit2d.transform.name.Equals("cutter")){
					hit2d.transform.renderer.enabled=false;
					hit2d.transform.collider2D.enabled=false;
					
					Instantiate(controls[1],hit2d.transform.position,Quaternion.identity);
					Destroy (GameObject.Find(hit2d.transform.name+"anim"));
				}else if(hit2d.transform.name.Equals("tissue")){
					hit2d.transform.renderer.enabled=false;
					hit2d.transform.collider2D.enabled=false;
					
					Instantiate(controls[2],hit2d.transform.position,Quaternion.identity);
					Destroy (GameObject.Find(hit2d.transform.name+"anim"));
				}else if(hit2d.transform.name.Equals("opener")){
					hit2d.transform.renderer.enabled=false;
					hit2d.transform.collider2D.enabled=false;
					
					Instantiate(controls[3],hit2d.transform.position,Quaternion.identity);
					Destroy (GameObject.Find(hit2d.transform.name+"anim"));
				}else if(hit2d.transform.name.Equals("btnNext")){
					Application.LoadLevel("Treatment3b");
				}
			}
		}
		
		// The firework loop waits on btnNext's renderer, which this class reads but never sets.
		if (GameObject.Find ("btnNext").renderer.enabled == true) {
			fireworktime +=Time.deltaTime;
			
			if(fireworktime >1){
				
				if (ifSuccess == 0) {
					ifSuccess=1;
				}
				
				// Random pixel coordinates are projected at half the far clip distance from the
				// camera; with farClipPlane 1000 the firework sits 500 units in front of it, drawn
				// on the controls sorting layer.
				Vector3 pos=Camera.main.ScreenToWorldPoint(new Vector3(Random.Range(0, Screen.width), Random.Range(0, Screen.height), Camera.main.farClipPlane/2));
				GameObject clone = Instantiate(firework, pos, Quaternion.identity) as GameObject;
				clone.renderer.sortingLayerName = "controls";
				fireworktime = 0;
			}
		}
		
	}
}
