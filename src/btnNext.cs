using UnityEngine;

public class btnNext : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		if (Input.GetMouseButtonDown (0)) {
			Vector2 clickpos = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
			Vector2 camClick = Camera.main.ScreenToWorldPoint(clickpos);
			RaycastHit2D hit2d = Physics2D.Raycast(camClick, Vector2.zero);
			
			if(hit2d){
				if(hit2d.transform.name.Equals("btnNext")){
					audio.Play();
				}
			}
		}
	}
}
