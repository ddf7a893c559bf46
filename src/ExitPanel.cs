/*
 * Confirms exit by destroying the Adunion4Unity instance and then quitting.
 */
using UnityEngine;

public class ExitPanel : MonoBehaviour {

    public void SureExit()
    {
        Adunion4Unity.Instance.destroy();
        Application.Quit();
    }
}
