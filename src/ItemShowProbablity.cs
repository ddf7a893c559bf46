/*
 * Resets the coin to the parent's origin on every enable and then decides whether to show it.
 */
using UnityEngine;

public class ItemShowProbablity : MonoBehaviour {
    public GameObject coin;
	void OnEnable()
	{

        coin.transform.localPosition = Vector3.zero;
		float probablity = 101;
        // Random.Range(0, 100) tops out at 99, so with a threshold of 101 the coin is shown on
        // every enable.
        if (Random.Range(0, 100) <probablity)
        {
             coin.gameObject.SetActive(true);
        }
        else
        {
            coin.gameObject.SetActive(false);
        } 
	}
}
