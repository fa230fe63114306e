/*
 * A stethoscope tool that follows the mouse within the screen until it touches the object named
 * "heart". It then stops and shows the heart. Five seconds later it hides the heart, reveals
 * btnBpmeter and destroys itself.
 */
using UnityEngine;

public class Stethoscope : MonoBehaviour
{
    public Camera cam;

    private float maxWidth;
    private float maxHeight;

    /// <summary>
    /// 0 while following the mouse. Set to 1 once the heart is reached, which also starts the timer
    /// in Update.
    /// </summary>
    private int stopDrag;
    private float timer;
    
    // Use this for initialization
    void Start()
    {
        timer = 0.0f;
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
        else
        {
            // The timer only runs after the heart is touched, so the five seconds count from that
            // contact.
            timer += Time.deltaTime;
            if (timer > 5.0f)
            {
                GameObject.Find("heart").renderer.enabled = false;
                GameObject.Find("heart").collider2D.enabled = false;
                GameObject.Find("btnBpmeter").renderer.enabled = true;
                GameObject.Find("btnBpmeter").collider2D.enabled = true;

                Destroy(transform.gameObject);
            }
        }
    }

    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.transform.name.Equals("heart"))
        {
            // Turning on the heart's renderer makes it visible at the moment of contact.
            col.renderer.enabled = true;
            stopDrag = 1;
        }
    }
}
