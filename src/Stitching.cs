/*
 * A stitching needle that follows the mouse within the screen. Each time it enters the object
 * named "open", it swaps that object's sprite for the next stitch frame. After four entries it
 * stops and glides back to btnStitching. There it shows the sad face in place of the pain face,
 * reveals btnNext and destroys itself.
 */
using UnityEngine;

public class Stitching : MonoBehaviour
{
    public Camera cam;
    public Sprite[] sprite;

    private float maxWidth;
    private float maxHeight;

    /// <summary>
    /// Holds both the index of the next frame and the number of stitches made. The sprite array
    /// must hold at least four frames, indices 0 to 3.
    /// </summary>
    private int intStitch;
    private int stopDrag;
    
    // Use this for initialization
    void Start()
    {
        intStitch = 0;
        stopDrag = 0;

        if (cam == null)
        {
            cam = Camera.main;
        }

        Vector3 upperCorner = new Vector3(Screen.width, Screen.height, 0.0f);
        Vector3 worldPoint = cam.ScreenToWorldPoint(upperCorner);
        float texWidth = renderer.bounds.extents.x;
        float texHeight = renderer.bounds.extents.y;
        maxWidth = worldPoint.x - texWidth;
        maxHeight = worldPoint.y - texHeight;
    }

    // Update is called once per frame
    void Update()
    {
        if (stopDrag == 0)
        {
            Vector3 mousePos = cam.ScreenToWorldPoint(Input.mousePosition);
            Vector3 targetPos = new Vector3(mousePos.x, mousePos.y, 0.0f);
            float targetX = Mathf.Clamp(targetPos.x, -maxWidth, maxWidth);
            float targetY = Mathf.Clamp(targetPos.y, -maxHeight, maxHeight);
            targetPos = new Vector3(targetX, targetY, targetPos.z);
            transform.position = Vector3.MoveTowards(transform.position, targetPos, Time.deltaTime * 30);
        }

        // Entries 1 to 4 use frames 0 to 3 and leave intStitch at 4, the first value above 3.
        if (intStitch > 3)
        {
            stopDrag = 1;
            // The button's collider is off during the return, so clicks don't reach it while the
            // needle glides back.
            GameObject.Find("btnStitching").collider2D.enabled = false;
            transform.position = Vector3.MoveTowards(transform.position, GameObject.Find("btnStitching").transform.position, Time.deltaTime * 5);
            if (transform.position == GameObject.Find("btnStitching").transform.position)
            {
                GameObject.Find("btnStitching").renderer.enabled = true;
                GameObject.Find("pain").renderer.enabled = false;
                GameObject.Find("sad").renderer.enabled = true;

                GameObject.Find("btnNext").renderer.enabled = true;
                GameObject.Find("btnNext").collider2D.enabled = true;
                
                Destroy(transform.gameObject);
            }
        }
    }

    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.transform.name.Equals("open"))
        {
            GameObject.Find("open").GetComponent<SpriteRenderer>().sprite = sprite[intStitch];
            intStitch++;
        }
	}
}
