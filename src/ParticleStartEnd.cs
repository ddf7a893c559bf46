/*
 * When the player enters this trigger, it ends the lift by clearing isRoleIn on the ParticleStart
 * attached to end.
 */
using UnityEngine;

public class ParticleStartEnd : MonoBehaviour {
    public GameObject end;
    bool isRoleIn;
    void OnEnable()
    {
        isRoleIn = false;
    }
    void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("player"))
        {
            end.GetComponent<ParticleStart>().isRoleIn = false;
        }
    }
}
