/*
 * Deactivates the parent object when any collider enters this trigger.
 */
using UnityEngine;

public class Scene0False : MonoBehaviour {
    void OnTriggerEnter()
    {
        transform.parent.gameObject.SetActive(false);
    }
}
