/*
 * A level-select screen. Start unlocks the second and third choice buttons from the saved
 * "Level_Active" value. Update turns each left click into a point raycast and acts on the name of
 * the collider hit. The three choice buttons save the pick under "Selection", move the tick mark
 * to that choice and reveal btnNext, which then loads DoctorDressup. The other buttons load fixed
 * scenes directly.
 */
using UnityEngine;
using UnityEngine.UI;

public class Selection : MonoBehaviour
{
    /// <summary>
    /// Filled from this object's AudioSource components in Start. Index 0 plays for the back button
    /// and index 1 for choice clicks, so at least two sources must be attached in that order.
    /// </summary>
    private AudioSource[] sounds;
    private AudioSource backSound;
    private AudioSource selectionSound;

    public Text txtSoon;

    // Use this for initialization
    void Start()
    {
        txtSoon.text = string.Empty;

        sounds = GetComponents<AudioSource>();
        backSound = sounds[0];
        selectionSound = sounds[1];

        // The key is written with 1 before it is read, so a first run starts with only the first
        // choice unlocked.
        if (!PlayerPrefs.HasKey("Level_Active"))
        {
            PlayerPrefs.SetInt("Level_Active", 1);
        }

        // Value 2 unlocks choice two, and value 3 unlocks choices two and three. Any other value,
        // including 1, leaves the locks as the scene placed them. Treatment1b writes 2 when its
        // step is finished.
        if (PlayerPrefs.GetInt("Level_Active") == 2)
        {
            GameObject.Find("locked1").renderer.enabled = false;
            GameObject.Find("btnSelection2").collider2D.enabled = true;
        }
        else if (PlayerPrefs.GetInt("Level_Active") == 3)
        {
            GameObject.Find("locked1").renderer.enabled = false;
            GameObject.Find("btnSelection2").collider2D.enabled = true;
            GameObject.Find("locked2").renderer.enabled = false;
            GameObject.Find("btnSelection3").collider2D.enabled = true;
       }
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            Vector2 mousePosition = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
            // A zero-length ray works as a point test and returns the 2D collider under the
            // cursor, if there is one.
            RaycastHit2D hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(mousePosition), Vector2.zero);
                
            if (hit)
            {
                if (hit.transform.name.Equals("btnSelection1"))
                {
                    selectionSound.Play();
                    txtSoon.text = string.Empty;

                    // Stored as a string, not an int. Exactly one tick is visible afterwards.
                    PlayerPrefs.SetString("Selection", "1");
                    GameObject.Find("tickSelection1").renderer.enabled = true;
                    GameObject.Find("tickSelection2").renderer.enabled = false;
                    GameObject.Find("tickSelection3").renderer.enabled = false;

                    // btnNext stays hidden and can't be clicked until one of the three choices has
                    // been made in this scene.
                    GameObject.Find("btnNext").collider2D.enabled = true;
                    GameObject.Find("btnNext").renderer.enabled = true;
                }
                else if (hit.transform.name.Equals("btnSelection2"))
                {
                    selectionSound.Play();
                    txtSoon.text = string.Empty;

                    PlayerPrefs.SetString("Selection", "2");
                    GameObject.Find("tickSelection2").renderer.enabled = true;
                    GameObject.Find("tickSelection1").renderer.enabled = false;
                    GameObject.Find("tickSelection3").renderer.enabled = false;

                    GameObject.Find("btnNext").collider2D.enabled = true;
                    GameObject.Find("btnNext").renderer.enabled = true;
                }
                else if (hit.transform.name.Equals("btnSelection3"))
                {
                    selectionSound.Play();
                    txtSoon.text = string.Empty;

                    PlayerPrefs.SetString("Selection", "3");
                    GameObject.Find("tickSelection3").renderer.enabled = true;
                    GameObject.Find("tickSelection1").renderer.enabled = false;
                    GameObject.Find("tickSelection2").renderer.enabled = false;

                    GameObject.Find("btnNext").collider2D.enabled = true;
                    GameObject.Find("btnNext").renderer.enabled = true;
                }
                else if (hit.transform.name.Equals("btnSelection4"))
                {
                    Application.LoadLevel("Robot1");
                }
                else if (hit.transform.name.Equals("btnSelection5"))
                {
                    Application.LoadLevel("Robot2");
                }
                else if (hit.transform.name.Equals("btnPre"))
                {
                    backSound.Play();
                    txtSoon.text = string.Empty;

                    Application.LoadLevel("main");
                }
                else if (hit.transform.name.Equals("btnNext"))
                {
                    Application.LoadLevel("DoctorDressup");
                    txtSoon.text = string.Empty;
                }
            }
        }
    }
}
