/*
 * The second treatment step. Clicking btnInjection spawns the injection tool and shows the swollen
 * animations. btnPlast spawns a plaster while no injection copy exists. After four accepted
 * btnPlast clicks, btnTissue spawns the tissue tool and shows the blood animations. Progress from
 * the spawned tools arrives through the PlayerPrefs counter "isFinished". At 6, btnNext appears
 * with fireworks, and clicking it saves "Level_Active" as 2 and loads Gameover.
 */
using UnityEngine;

public class Treatment1b : MonoBehaviour
{
    public GameObject[] controls;
    public GameObject firework;

    private float fireworktime;

    /// <summary>
    /// 0 before the injection, 1 after it, then one higher for each accepted btnPlast click.
    /// btnTissue is accepted only at 5.
    /// </summary>
    private int intControl;

    private int intPlast;
    private int ifSuccess;
    
    // Use this for initialization
    void Start()
    {
        fireworktime = 0.0f;
        ifSuccess = 0;
        // Reset on every load so counts from an earlier run can't reach 6. The Tissue tool adds
        // one each time it finishes.
        PlayerPrefs.SetInt("isFinished", 0);
        Debug.Log("Start: " + PlayerPrefs.GetInt("isFinished"));
        intControl = 0;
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
                if (hit.transform.name.Equals("btnInjection") && intControl == 0)
                {
                    hit.transform.renderer.enabled = false;
                    hit.transform.collider2D.enabled = false;
                    Instantiate(controls[0], hit.transform.position, Quaternion.identity);
                    intControl = 1;
                    for (int intCount = 1; intCount < 4; intCount++)
                    {
                        GameObject.Find("swollen" + intCount).renderer.enabled = false;
                        GameObject.Find("swollen" + intCount + "anim").renderer.enabled = true;
                    }
                }
                else if (hit.transform.name.Equals("btnPlast") && intControl > 0 && intControl < 5 && !GameObject.Find("injection2(Clone)"))
                {
                    // Only the collider is disabled here, so the plaster button stays visible.
                    hit.transform.collider2D.enabled = false;
                    Instantiate(controls[1], hit.transform.position, Quaternion.identity);
                    intControl++;
                    for (int intCount = 1; intCount < 5; intCount++)
                    {
                        // Each lookup is guarded, so a missing or inactive injury object, for
                        // which Find returns null, is skipped.
                        if (GameObject.Find("injury" + intCount))
                        {
                            GameObject.Find("injury" + intCount).renderer.enabled = false;
                        }
                        if (GameObject.Find("injury" + intCount + "anim"))
                        {
                            GameObject.Find("injury" + intCount + "anim").renderer.enabled = true;
                        }
                    }
                }
                else if (hit.transform.name.Equals("btnTissue") && intControl == 5 && !GameObject.Find("sunniplast(Clone)"))
                {
                    hit.transform.renderer.enabled = false;
                    hit.transform.collider2D.enabled = false;
                    Instantiate(controls[2], hit.transform.position, Quaternion.identity);
                    for (int intCount = 1; intCount < 3; intCount++)
                    {
                        // blood1 and blood2 are the objects whose anim versions the Tissue tool
                        // hides as it wipes them.
                        GameObject.Find("blood" + intCount).renderer.enabled = false;
                        GameObject.Find("blood" + intCount + "anim").renderer.enabled = true;
                    }
                }
                else if (hit.transform.name.Equals("btnNext"))
                {
                    // The value 2 unlocks the second choice on the selection screen.
                    PlayerPrefs.SetInt("Level_Active", 2);
                    Application.LoadLevel("Gameover");
                }
            }
        }

        // Checked every frame, so btnNext appears as soon as the shared counter reaches 6.
        if (PlayerPrefs.GetInt("isFinished") == 6)
        {
            Debug.Log("btnNext: " + PlayerPrefs.GetInt("isFinished"));
            GameObject.Find("btnNext").renderer.enabled = true;
            GameObject.Find("btnNext").collider2D.enabled = true;
        }

        // btnNext must stay active in the scene, even while hidden, because it is looked up every
        // frame.
        if (GameObject.Find("btnNext").renderer.enabled)
        {
            fireworktime += Time.deltaTime;
            if (fireworktime > 1.0f)
            {
                if (ifSuccess == 0)
                {
                    ifSuccess = 1;
                }
                // A firework spawns at a random whole pixel on screen roughly once per second
                // while btnNext is visible.
                Vector3 gencoord = Camera.main.ScreenToWorldPoint(new Vector3(Random.Range(0, Screen.width), Random.Range(0, Screen.height), Camera.main.farClipPlane / 2));
                GameObject clone = Instantiate(firework, gencoord, Quaternion.identity) as GameObject;
                clone.renderer.sortingLayerName = "controls";
                fireworktime = 0.0f;
            }
        }
    }
}
