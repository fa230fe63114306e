using UnityEngine;

public class Xray : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter2D(Collider2D col){
		if (col.transform.tag.Equals ("xray")) {
			col.transform.renderer.enabled=true;
		}
	}
}
