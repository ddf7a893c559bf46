/*
 * Spins the object around its own vertical axis at roundSpeed degrees per second.
 */
using UnityEngine;

public class acclerate : MonoBehaviour {
    public float roundSpeed;
    void Update()
    {
        transform.RotateAround(transform.position, Vector3.up, roundSpeed * Time.deltaTime);
    }
}
