/*
 * When a collider with the same name as this object enters, ends the Robot1 drag, adds one to its
 * counter, shows that collider and destroys this object.
 */
using UnityEngine;

public class Robot1Obj : MonoBehaviour
{
    void Start()
    {
    }
	void Update () 
	{

	}
	void OnTriggerEnter2D (Collider2D col)
	{
		if(name.Equals(col.transform.name))
		{
			Robot1 script = GameObject.FindGameObjectWithTag("bg").GetComponent("Robot1") as Robot1;
			script.startDrag = 0;
			script.temp = null;
			script.counter+=1;
			col.GetComponent<Renderer>().enabled = true;
			
			Destroy(transform.gameObject);
		}
	}
}
