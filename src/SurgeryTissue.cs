/*
 * A tissue tool for the surgery scene that follows the mouse. It fades each object tagged "blood"
 * by 0.2 alpha per trigger entry and destroys the object once alpha drops below 0.1. When two
 * blood objects are gone, it switches to its used sprite and glides to "tissue". It then swaps
 * "opener" for openeranim and destroys itself.
 */
using UnityEngine;

public class SurgeryTissue : MonoBehaviour
{
    public Camera cam;

    private float maxWidth;
    private float maxHeight;

    public Sprite sprite;
    private Color color;
    /// <summary>
    /// Counts destroyed blood objects. The return starts at exactly 2.
    /// </summary>
    private int blood;

    private int stopDrag;

    // Use this for initialization
    void Start()
    {
        blood = 0;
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

        if (blood == 2)
        {
            transform.transform.GetComponent<SpriteRenderer>().sprite = sprite;
            stopDrag = 1;
            transform.position = Vector3.MoveTowards(transform.position, GameObject.Find("tissue").transform.position, Time.deltaTime * 5);
            if (transform.position == GameObject.Find("tissue").transform.position)
            {
                GameObject.Find("tissue").renderer.enabled = true;
                GameObject.Find("openeranim").renderer.enabled = true;
                GameObject.Find("opener").renderer.enabled = false;
                // The opener's renderer is hidden but its collider is enabled, so it stays
                // clickable while openeranim is shown.
                GameObject.Find("opener").collider2D.enabled = true;
                Destroy(transform.gameObject);
            }
        }
    }

    void OnTriggerEnter2D(Collider2D col)
    {
        // Fading happens only on entry, so the tool has to leave and touch again. Starting from
        // alpha 1, five entries (0.8, 0.6, 0.4, 0.2, about 0) destroy one blood object.
        if (col.transform.tag.Equals("blood"))
        {
            color = col.renderer.material.color;
            color.a -= 0.2f;
            col.renderer.material.color = color;
            if (col.renderer.material.color.a < 0.1)
            {
                Destroy(col.gameObject);
                blood++;
            }
        }
    }
}
