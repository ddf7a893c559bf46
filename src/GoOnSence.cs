/*
 * Advances the level by one segment and awards 5 points, once per activation of this object.
 */
using UnityEngine;

public class GoOnSence : MonoBehaviour
{
    /// <summary>
    /// Latches after the first trigger entry so that further colliders do nothing; OnEnable clears
    /// it again for each reuse of the object from the pool.
    /// </summary>
    bool hit = true;
    void OnTriggerEnter()
    {
        if (hit)
        {
            hit = false;
            SceneManager.self.SceneChange();
            RoleAction.self.AddScore(5);
        }
     
    }
	void OnEnable()
	{
		hit = true;
	}
}
