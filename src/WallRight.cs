/*
 * Wraps a player that reaches this wall to x = -8, keeping its y and z.
 */
using UnityEngine;

public class WallRight : MonoBehaviour {
	void OnTriggerEnter(Collider other)
	{
		if (!other.CompareTag("player")) return;
        other.transform.position = new Vector3(-8, other.transform.position.y, other.transform.position.z);
	}
}
