/*
 * While the role is rising at or above the camera's height, the camera moves to the player's
 * height, with x fixed at 0 and z at -20.
 */
using UnityEngine;

public class CameraMove : MonoBehaviour
{
    public GameObject player;
    void Update()
    {
		if (RoleAction.self.GetRoleActionType == RoleAction.roleActionType.jump)
		{
			if (RoleAction.self.transform.position.y >= transform.position.y)
				transform.position = new Vector3(0,player.transform.position.y,-20);
		}	
    }
}
