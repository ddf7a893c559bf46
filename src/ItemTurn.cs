/*
 * Gives the object a random starting yaw and then keeps it spinning around its own vertical axis.
 */
using UnityEngine;

public class ItemTurn : MonoBehaviour {
    public float timescale;
    void OnEnable()
    {
        transform.localRotation = Quaternion.Euler(0, Random.Range(0f, 360f), 0);
    }
	void Update () {

        // The int overload returns 10 to 29, so the speed varies frame to frame around 10 to 29
        // degrees per second, times timescale.
        transform.RotateAround(transform.position, Vector3.up, Random.Range(10,30) * Time.deltaTime * timescale);
	}
}
