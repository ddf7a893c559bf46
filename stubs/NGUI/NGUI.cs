// Stand-in for the NGUI widgets, not NGUI itself: only the members the game's panels use.
using UnityEngine;

public class UILabel : MonoBehaviour
{
    public string text;
}

public class UISprite : MonoBehaviour { }

public class UIButton : MonoBehaviour { }

public class UIProgressBar : MonoBehaviour
{
    public float value;
}
