/*
 * Gives each germ a random sprite and a lifetime based on its clone name: still germs last three
 * seconds, and moving germs drift left for five. Clicking a still germ adds one to the stored
 * "germs" count and removes that germ.
 */
using UnityEngine;

public class Germ : MonoBehaviour
{
	public Vector2 velocity = new Vector2(-4,0);
	public Sprite[] sprite;
	private int img;

	// Use this for initialization
	void Start ()
	{
		img = Random.Range (0, sprite.Length);
		transform.GetComponent<SpriteRenderer> ().sprite = sprite [img];

		if(transform.name.Equals ("germ(Clone)"))
		{
			Destroy(gameObject, 3.0f);
		}
		
		if(transform.name.Equals ("movinggerms(Clone)"))
		{
			// With the default velocity of (-4, 0), a moving germ travels 20 units left before it
			// is destroyed.
			rigidbody2D.velocity = velocity;
			Destroy(gameObject, 5.0f);
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (Input.GetMouseButtonDown (0)) 
		{
			Vector2 touchPos = new Vector2 (Input.mousePosition.x, Input.mousePosition.y);	
			RaycastHit2D hitInformation = Physics2D.Raycast (Camera.main.ScreenToWorldPoint (touchPos), Vector2.zero);
			
			if (hitInformation) 
			{
				if (hitInformation.transform == transform && transform.name.Equals ("germ(Clone)")) 
				{
					// GetInt returns 0 for a missing key, so the first kill stores 1.
					PlayerPrefs.SetInt("germs", PlayerPrefs.GetInt("germs")+1);
					Destroy(hitInformation.transform.gameObject);
				}
			}
		}
	}
}
