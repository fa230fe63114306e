/*
 * Removes each spawned firework two seconds after it appears.
 */
using UnityEngine;

public class Firework : MonoBehaviour
{
	void Start()
	{
		Destroy (gameObject, 2.0f);
	}
}
