/*
 * Shows a random promotional banner over a loading image chosen by the saved Selection. Only after
 * the banner is tapped or closed does it count two seconds and load the matching treatment scene.
 */
using UnityEngine;

public class Loading : MonoBehaviour
{

	// Use this for initialization
	public Sprite[] sprite;
	public Sprite[] banners;
	public GameObject obj_banner;
	private float timer;
	private float timer_banner;
	private int banner;
	private int banner_no;

	void Start ()
	{
		timer = 0;
		banner = 0;
		// Integer Random.Range excludes the upper bound, so banner_no is 0, 1 or 2 and the banners
		// array needs three sprites.
		banner_no = Random.Range (0, 3);
		if(banner_no==0)
		{
			obj_banner.transform.GetComponent<SpriteRenderer>().sprite = banners[0];
		}
		if(banner_no==1)
		{
			obj_banner.transform.GetComponent<SpriteRenderer>().sprite = banners[1];
		}
		if(banner_no ==2)
		{
			obj_banner.transform.GetComponent<SpriteRenderer>().sprite = banners[2];
		}
		// Selection 2 and 3 pick sprite[0] and sprite[1]; any other value keeps the image already
		// set in the scene.
		if (PlayerPrefs.GetString("Selection").Equals("2"))
		{
						transform.GetComponent<SpriteRenderer> ().sprite = sprite[0];
		}
		if(PlayerPrefs.GetString("Selection").Equals("3"))
		{
			transform.GetComponent<SpriteRenderer> ().sprite = sprite[1];
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
		timer_banner += Time.deltaTime;
		if (banner == 1) {
						timer += Time.deltaTime;
				}
		// Reveals the banner and close button after one second. This repeats every frame until
		// banner becomes 1, which also stops it from looking up the banner after it is destroyed.
		if(timer_banner > 1 && banner == 0)
		{
			GameObject.Find("btnBanner").renderer.enabled = true;
			GameObject.Find("btnBanner").collider2D.enabled = true;
			GameObject.Find("btnCross").renderer.enabled = true;
			GameObject.Find("btnCross").collider2D.enabled = true;
		}
		if (timer > 2)
		{
			if(PlayerPrefs.GetString("Selection").Equals("1"))
			{
				Application.LoadLevel("Treatment1a");
			}
			if(PlayerPrefs.GetString("Selection").Equals("2"))
			{
				Application.LoadLevel("Treatment2a");
			}
			if(PlayerPrefs.GetString("Selection").Equals("3"))
			{
				Application.LoadLevel("Treatment3a");
			}

				}

		if (Input.GetMouseButtonDown(0)) {
						Vector2 touchPos = new Vector2 (Input.mousePosition.x, Input.mousePosition.y);
						Vector2 wp = Camera.main.ScreenToWorldPoint (touchPos);
						// A zero-direction ray returns whichever collider lies under the tapped
						// world point.
						RaycastHit2D hit = Physics2D.Raycast (wp, Vector2.zero);
		
						if (hit) {
						if (hit.transform.name.Equals ("btnCross")) {
							Destroy(GameObject.Find("btnBanner"));
							banner = 1;
						}
						else if (hit.transform.name.Equals ("btnBanner")) {
								// Opens the link that matches the banner chosen in Start, then
								// dismisses the banner exactly as the close button does.
								if(banner_no==0)
								{
									Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.crazycarwash&hl=en");
				
								}
								if(banner_no==1)
								{
									Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.noodlecookinggame&hl=en");
				
								}
								if(banner_no==2)
								{
									Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.policecarwashsalon&hl=en");

								}
							Destroy(GameObject.Find("btnBanner"));
							banner = 1;
						}
				}
				}
	}

}
