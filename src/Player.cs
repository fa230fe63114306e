/*
 * Makes a Rigidbody2D jump on each Fire1 press and spawns a germ every 0.7 seconds inside the area
 * marked by germpos1–3, on the plane of "base(Clone)". Touching a germ-tagged trigger destroys the
 * germ and scores a point. Dropping below the screen bottom resets the score and moves the body
 * back to birdposition. At a score of 10, every germ is cleared, btnInjection's collider and its
 * anim renderer are enabled, and base(Clone) is destroyed.
 */
using UnityEngine;

public class Player : MonoBehaviour {
	public int score;
	private float timer;
	public GameObject germ;
	public Vector2 jumpForce = new Vector2(0, 500);
    void Start()
    {
		timer = 0;
    }
	void Update () {

		timer += Time.deltaTime;
		if (Input.GetButtonDown("Fire1")) {
			// Clearing the velocity first makes each jump the same height, whether the body was
			// rising or falling.
			GetComponent<Rigidbody2D>().velocity = Vector2.zero;
			GetComponent<Rigidbody2D>().AddForce(jumpForce);
			// A body with zero gravity scale hangs still until the first press turns gravity on.
			if(GetComponent<Rigidbody2D>().gravityScale == 0){
				GetComponent<Rigidbody2D>().gravityScale = 2;
			}
		}
			if(timer > 0.7)
			{ 
				Vector3 randPos = new Vector3(Random.Range(GameObject.Find("germpos1").transform.position.x, GameObject.Find("germpos2").transform.position.x),Random.Range(GameObject.Find("germpos1").transform.position.y, GameObject.Find("germpos3").transform.position.y),GameObject.Find("base(Clone)").transform.position.z);
		        Instantiate(germ, randPos, transform.rotation);
		        timer = 0;
			} 
			// A screen y below 0 means the body has dropped past the bottom edge of the view.
			Vector2 pos = Camera.main.WorldToScreenPoint(transform.position);
			if(pos.y < 0) {
			score = 0;
			transform.position = GameObject.Find("birdposition").transform.position;
			}
			
			// The check is for exactly 10, so it fires on the frame the tenth germ is collected.
			if(score == 10)
			{
				GameObject[] germs = GameObject.FindGameObjectsWithTag("germ");
				for(int i=0;i<germs.Length;i++)
				{
				    Destroy(germs[i]);
				}
				GameObject.Find("btnInjection").transform.GetComponent<Collider2D>().enabled = true;
				GameObject.Find("btnInjection").GetComponent<Renderer>().enabled = false;
				GameObject.Find("btnInjectionanim").GetComponent<Renderer>().enabled = true;
				Destroy(GameObject.Find("base(Clone)"));
			}
	}
	void Die() {
		Application.LoadLevel(Application.loadedLevel);
	}
	void OnTriggerEnter2D (Collider2D col) {
		if(col.transform.tag.Equals("germ"))
		{
			Destroy(col.transform.gameObject);
			score++;
		}
	}
}
