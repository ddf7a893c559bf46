/*
 * Deactivates its own GameObject when a collider tagged "player" enters the trigger.
 */
using UnityEngine;

public class AcclerateHit : MonoBehaviour
{
    public GameObject player;

    void OnTriggerEnter(Collider other)
    {
        if (!other.CompareTag("player")) return;
        gameObject.SetActive(false);
    }
}
