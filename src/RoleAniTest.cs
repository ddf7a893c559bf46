/*
 * Test helper: the A, S, D and W keys each play a fixed named clip on the assigned Animation. Only
 * one clip plays per frame.
 */
using UnityEngine;

public class RoleAniTest : MonoBehaviour {
    public Animation ani;
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.A))
        {
            ani.Play("man_turn_left");
        }
        else if (Input.GetKeyDown(KeyCode.S))
        {
            ani.Play("man_slide");
        }
        else if (Input.GetKeyDown(KeyCode.D))
        {
            ani.Play("man_turn_right");
        }
        else if (Input.GetKeyDown(KeyCode.W))
        {
            ani.Play("man_jump");
        }
    }
}
