using UnityEngine;
using System.Collections.Generic;
/// <summary>
/// Exposes a list of scene strings through a read-only property.
/// </summary>
public class SceneTagList : MonoBehaviour {
	public List<string> scene;

    public List<string> Scene
    {
        get { return scene; }
    }
}
