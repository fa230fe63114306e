/*
 * A treatment step that uses three tools in a fixed order. Clicking btnPlas, then btnGermkiller,
 * then btnCream hides the button and spawns the matching prefab from controls at its position. It
 * also switches a numbered set of scene objects to their animated, clickable versions. Each later
 * tool is accepted only once the previous tool's clone no longer exists. When the cream clone is
 * gone, btnNext appears, fireworks spawn, and a click on it loads Treatment1b.
 */
using UnityEngine;

public class Treatment1a : MonoBehaviour
{
    public GameObject[] controls;
    public GameObject firework;

    private float fireworktime;

    /// <summary>
    /// Tool stage: 0 before any tool, then 1, 2 and 3 after the plaster, germ killer and cream have
    /// been picked.
    /// </summary>
    private int intControl;

    private int intPlast;
    private int ifSuccess;

    // Use this for initialization
    void Start()
    {
        intControl = 0;
        fireworktime = 0.0f;
        ifSuccess = 0;
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            Vector2 mousePosition = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
            RaycastHit2D hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(mousePosition), Vector2.zero);

            if (hit)
            {
                if (hit.transform.name.Equals("btnPlas") && intControl == 0)
                {
                    hit.transform.renderer.enabled = false;
                    hit.transform.collider2D.enabled = false;
                    Instantiate(controls[0], hit.transform.position, Quaternion.identity);
                    intControl = 1;
                    // The loops cover throne1 to throne4, germ1 to germ5 and itch1 to itch4. Each
                    // named object and its anim version must exist and be active, or Find returns
                    // null.
                    for(int intCount = 1; intCount < 5; intCount++)
                    {
                        GameObject.Find("throne" + intCount).renderer.enabled = false;
                        GameObject.Find("throne" + intCount + "anim").renderer.enabled = true;
                        GameObject.Find("throne" + intCount + "anim").collider2D.enabled = true;
                    }
                }
                else if (hit.transform.name.Equals("btnGermkiller") && intControl == 1 && !GameObject.Find("plas(Clone)"))
                {
                    // The guard above relies on Unity naming spawned copies "<prefab>(Clone)". So
                    // controls[0] must be the plas prefab, and its copy must be gone.
                    hit.transform.renderer.enabled = false;
                    hit.transform.collider2D.enabled = false;
                    Instantiate(controls[1], hit.transform.position, Quaternion.identity);
                    intControl = 2;
                    for (int intCount = 1; intCount < 6; intCount++)
                    {
                        GameObject.Find("germ" + intCount).renderer.enabled = false;
                        GameObject.Find("germ" + intCount + "anim").renderer.enabled = true;
                        GameObject.Find("germ" + intCount + "anim").collider2D.enabled = true;
                    }
                }
                else if (hit.transform.name.Equals("btnCream") && intControl == 2 && !GameObject.Find("germ-killer(Clone)"))
                {
                    hit.transform.renderer.enabled = false;
                    hit.transform.collider2D.enabled = false;
                    Instantiate(controls[2], hit.transform.position, Quaternion.identity);
                    intControl = 3;
                    for (int intCount = 1; intCount < 5; intCount++)
                    {
                        GameObject.Find("itch" + intCount).renderer.enabled = false;
                        GameObject.Find("itch" + intCount + "anim").renderer.enabled = true;
                        GameObject.Find("itch" + intCount + "anim").collider2D.enabled = true;
                    }
                }
                else if (hit.transform.name.Equals("btnNext"))
                {
                    Application.LoadLevel("Treatment1b");
                }
            }
        }

        // Checked every frame, so btnNext appears on the first frame after the cream clone is
        // destroyed.
        if (intControl == 3 && !GameObject.Find("cream-bottle(Clone)"))
        {
            Debug.Log("Here: " + intControl);
            GameObject.Find("btnNext").renderer.enabled = true;
            GameObject.Find("btnNext").collider2D.enabled = true;
        }

        // btnNext must stay active in the scene, even while hidden, because it is looked up every
        // frame.
        if(GameObject.Find("btnNext").renderer.enabled)
        {
            fireworktime += Time.deltaTime;
            if(fireworktime > 1.0f)
            {
                if (ifSuccess == 0)
                {
                    ifSuccess = 1;
                }
                // Random.Range with ints excludes the upper bound, so the point is a whole pixel
                // inside the screen. Half the far clip distance sets the depth in front of the
                // camera.
                Vector3 gencoord = Camera.main.ScreenToWorldPoint(new Vector3(Random.Range(0, Screen.width), Random.Range(0, Screen.height), Camera.main.farClipPlane / 2));
                GameObject clone = Instantiate(firework, gencoord, Quaternion.identity) as GameObject;
                clone.renderer.sortingLayerName = "controls";
                fireworktime = 0.0f;
            }
        }
    }
}
