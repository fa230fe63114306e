/*
 * Drags a plaster sprite after the mouse until it touches a "plast"-tagged target. It then snaps
 * onto the target, shows the matching "<name>plast" object, removes the target and its anim
 * object, and shows "base". While base is visible and the saved "germs" value is below 21, a germ
 * is spawned every 0.7 seconds inside the area marked by border1–3. Once that value passes 5, it
 * clears every germ-tagged object, hides base, re-enables btnPlast if any injury plaster is still
 * hidden, adds one to "isFinished" and destroys itself.
 */
using UnityEngine;

public class Plast : MonoBehaviour {
	public Camera cam;
	public GameObject germ;
	private float maxWidth;
	private float maxHeight;
	private Color color;
	private int blood;
	private int stopDrag;
	private float timer;
    void Start()
    {
        blood = 0;
        stopDrag =0;
        if (cam == null){cam = Camera.main;}
		Vector3 upperCorner = new Vector3(Screen.width, Screen.height,0);
		Vector3 worldPoint = cam.ScreenToWorldPoint(upperCorner);
	     float objectWidth = GetComponent<Renderer>().bounds.extents.x; 
	     float objectHeight = GetComponent<Renderer>().bounds.extents.y; 
	     maxWidth = worldPoint.x - objectWidth;
	     maxHeight = worldPoint.y - objectHeight;
		// Resets the persisted counter so that values saved by an earlier run do not count toward
		// the limit of 5.
		PlayerPrefs.SetInt("germs",0);
    }
	void Update () {
			if(stopDrag == 0)
			{
				Vector3 pos = cam.ScreenToWorldPoint(Input.mousePosition);
				Vector3 newPos = new Vector3(pos.x, pos.y, 0);
				float posX = Mathf.Clamp(newPos.x, -maxWidth, maxWidth);
				float posY = Mathf.Clamp(newPos.y, -maxHeight, maxHeight);
				newPos = new Vector3(posX,posY,newPos.z);
				transform.position = Vector3.MoveTowards(transform.position,newPos, Time.deltaTime*30);
			}
			if(GameObject.Find("base").GetComponent<Renderer>().enabled && PlayerPrefs.GetInt("germs") < 21)
			{
				timer += Time.deltaTime;
				// The timer accumulates frame time and is zeroed on each spawn, giving about one
				// germ per 0.7 s, or about every 42 frames at 60 fps.
				if(timer > 0.7)
				{ 
					// x is taken between border1 and border2, y between border1 and border3, and z
					// from base, so germs sit on base's plane.
					Vector3 randPos = new Vector3(Random.Range(GameObject.Find("border1").transform.position.x, GameObject.Find("border2").transform.position.x),Random.Range(GameObject.Find("border1").transform.position.y, GameObject.Find("border3").transform.position.y),GameObject.Find("base").transform.position.z);
			        Instantiate(germ, randPos, transform.rotation);
			        timer = 0;
				} 
			}


			if(PlayerPrefs.GetInt("germs")>5)
			{
				GameObject[] germs = GameObject.FindGameObjectsWithTag("germ");
				for(int i=0;i<germs.Length;i++)
				{
				    Destroy(germs[i]);
				}
				GameObject.Find("base").GetComponent<Renderer>().enabled = false;
				// btnPlast stays clickable while at least one of the four injury plasters is still
				// hidden, so the step can be repeated for the remaining injuries.
				if(!GameObject.Find("injury1plast").GetComponent<Renderer>().enabled || !GameObject.Find("injury2plast").GetComponent<Renderer>().enabled || !GameObject.Find("injury3plast").GetComponent<Renderer>().enabled ||!GameObject.Find("injury4plast").GetComponent<Renderer>().enabled)
				{
					GameObject.Find("btnPlast").transform.GetComponent<Collider2D>().enabled = true;
				}
				PlayerPrefs.SetInt("isFinished",PlayerPrefs.GetInt("isFinished")+1);
				Destroy(gameObject);
			}


	}
	void OnTriggerEnter2D (Collider2D col)
	{
		if(col.transform.tag.Equals("plast"))
		{
			// Snapping onto the target and setting stopDrag pins the plaster for the rest of its
			// life.
			transform.position = col.transform.position;
			Destroy(col.transform.gameObject);
			GameObject.Find(col.transform.name+"plast").GetComponent<Renderer>().enabled = true;
			Destroy(GameObject.Find(col.transform.name+"anim"));
			GameObject.Find("base").GetComponent<Renderer>().enabled = true;
			stopDrag = 1;
			// Zeroing the timer delays the first germ by a full 0.7 s after base appears.
			timer = 0;
		}
	}
}
