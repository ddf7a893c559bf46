/*
 * A player entering gains 1 point and is bounced, unless the role is already rising.
 */
using UnityEngine;

public class TriggerOnRock : MonoBehaviour
{

    void OnTriggerEnter(Collider other)
    {
        if (!other.CompareTag("player")) return;
        RoleAction.self.AddScore(1f);
        if (RoleAction.self.GetRoleActionType == RoleAction.roleActionType.jump)
            return;
        RoleAction.self.RoleJump();
    }
}
