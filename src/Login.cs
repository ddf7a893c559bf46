/*
 * Mirrors ObjectInit's loading progress onto a bar and hides the panel once progress reaches 0.9.
 */
using UnityEngine;

public class Login : MonoBehaviour
{
    public static Login self;
    public UIProgressBar Level;
    float bar = 0.0f;
	
	// Update is called once per frame
	void Update () {

        Level.value = ObjectInit.progress;
        if (ObjectInit.progress >= 0.9f)
            this.gameObject.SetActive(false);

	}
}
