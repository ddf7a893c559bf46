using UnityEngine;

/// <summary>
/// Holds the sound on/off switch in a static field that MusicPlay checks; Start turns it on.
/// </summary>
public class SoundManager : MonoBehaviour {

    public static SoundManager self;
    private static bool isSound;

    void Awake()
    {
        self = this;
    }
    void Start()
    {
        isSound = true;
    }
    public bool IsSound
    {
        get { return isSound; }
        set { isSound = value; }
    }
}
