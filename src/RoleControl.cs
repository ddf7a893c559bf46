/*
 * Keyboard controls for the role, ignored unless the game is running and the role is normal. A
 * turns left, D turns right, W jumps and G adds 50000 money.
 */
using UnityEngine;

public class RoleControl : MonoBehaviour {
    public float horizontalSpeed;
    void Update()
    {
        if (GameManager.self.isGameState != GameManager.gameState.runing)
            return;
        if (RoleAction.self.IsRoleState == RoleAction.roleState.death || RoleAction.self.IsRoleState == RoleAction.roleState.idle)
            return;
        // The else-if chain acts on at most one key per frame, checked in the order A, D, W, G.
        if (Input.GetKeyDown(KeyCode.A))
        {
            RoleAction.self.ChangeRoleTurnTypeL();
        }
        else if (Input.GetKeyDown(KeyCode.D))
        {
            RoleAction.self.ChangeRoleTurnTypeR();
        }
        else if (Input.GetKeyDown(KeyCode.W))
        {
            RoleAction.self.RoleJump();
        }
		else if (Input.GetKeyDown(KeyCode.G))
		{
			RoleAction.self.roleAtt.Money += 50000;
		}
    }
}
