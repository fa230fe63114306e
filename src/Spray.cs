/*
 * A spray tool that follows the mouse within the screen and cleans objects tagged "rust". Touching
 * rust freezes the tool and emits sparks. Staying in contact fades that rust every two seconds
 * until it is destroyed. After three rust objects are gone, the tool glides back to
 * "sprayPos_start", reveals btnCrack and destroys itself.
 */
using UnityEngine;

public class Spray : MonoBehaviour
{
    public Camera cam;
    public GameObject spark;

    private float maxWidth;
    private float maxHeight;

    private int stopDrag;
    private float timer;

    private Color color;

    /// <summary>
    /// Counts destroyed rust objects. It starts at the default 0, and the return begins at exactly
    /// 3.
    /// </summary>
    private int intRust;
    
    // Use this for initialization
    void Start()
    {
        stopDrag = 0;

        if (cam == null)
        {
            cam = Camera.main;
        }

        Vector3 upperCorner = new Vector3(Screen.width, Screen.height, 0.0f);
        Vector3 worldPoint = cam.ScreenToWorldPoint(upperCorner);
        float texWidth = renderer.bounds.extents.x;
        float texHeight = renderer.bounds.extents.y;
        // These limits keep the sprite fully on screen, mirrored around world zero. For example,
        // if the top-right corner maps to x = 5 and the half-width is 0.5, x is clamped to
        // -4.5..4.5.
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

        if (intRust == 3)
        {
            stopDrag = 1;
            transform.position = Vector3.MoveTowards(transform.position, GameObject.Find("sprayPos_start").transform.position, Time.deltaTime * 5);
            // MoveTowards lands exactly on the target once it is within one step, so this equality
            // does become true.
            if (transform.position == GameObject.Find("sprayPos_start").transform.position)
            {
                GameObject.Find("sprayPos_start").renderer.enabled = true;
                GameObject.Find("crackPos_start").renderer.enabled = false;
                GameObject.Find("btnCrack").renderer.enabled = true;
                GameObject.Find("btnCrack").collider2D.enabled = true;

                Destroy(transform.gameObject);
            }
        }
    }

    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.transform.tag.Equals("rust"))
        {
            timer = 0.0f;
            stopDrag = 1;

            GameObject clone = Instantiate(spark, col.transform.position, Quaternion.identity) as GameObject;
            clone.renderer.sortingLayerName = "controls";
        }
    }

    void OnTriggerStay2D(Collider2D col)
    {
		if (col.transform.tag.Equals("rust"))
        {
            timer += Time.deltaTime;
            // Starting from alpha 1, the fades give 0.8, 0.6, 0.4, 0.2 and about 0. The rust
            // therefore goes on the fifth fade, after roughly ten seconds of contact.
            if (timer > 2.0f)
            {
                GameObject clone = Instantiate(spark, col.transform.position, Quaternion.identity) as GameObject;
                clone.renderer.sortingLayerName = "controls";

                color = col.renderer.material.color;
                color.a -= 0.2f;
                col.renderer.material.color = color;
                if (col.renderer.material.color.a < 0.1)
                {
                    Destroy(col.gameObject);
                    // Releases the drag so the spray can be moved on to the next rust object.
                    stopDrag = 0;
                    intRust++;
                }
                timer = 0.0f;
            }
		}
	}
}
