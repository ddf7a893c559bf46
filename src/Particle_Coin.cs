/*
 * Returns a coin particle to the pool two seconds after each activation.
 */
using UnityEngine;

public class Particle_Coin : MonoBehaviour {
    float t = 2f;
    void OnEnable()
    {
        t = 2;
        Debug.Log("coin restart");
    }
    void Update()
    {
        t -= Time.deltaTime;
        if (t <= 0)
        {
            // Recycle deactivates the object, which stops Update; OnEnable resets t for the next
            // reuse.
            ObjectInit.self.Recycle(this.gameObject);
        }
    }
}
