/*
 * Blinks the patient by showing closed_eyes from 3 to 3.5 seconds of each cycle, and keeps the
 * eyes open while an eye-droper clone exists, though the timer keeps running.
 */
using UnityEngine;

public class Patient : MonoBehaviour {

	float eyes_time;
	GameObject closed_eyes;
	// Use this for initialization
	void Start () {
		eyes_time = 0;
		closed_eyes = GameObject.Find("closed_eyes");
	}
	
	void FixedUpdate () {
		eyes_time += Time.deltaTime;
		if(GameObject.Find("eye-droper(Clone)"))
		{
			closed_eyes.renderer.enabled =false;
		}
		else 
		{
			if(eyes_time > 3){
				closed_eyes.renderer.enabled =true;}
			if(eyes_time > 3.5){
				closed_eyes.renderer.enabled =false; 
				eyes_time = 0;
			}
		}
	}
}
