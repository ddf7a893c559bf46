/*
 * Holds the game's run state in a static field, so every caller sees one shared value through
 * isGameState. Awake publishes the instance as self, and Start requests a banner ad from the ad
 * plugin.
 */
using UnityEngine;

public class GameManager : MonoBehaviour
{
    public static GameManager self = null;
    public enum gameState
    {
        start,
        runing,
        pause,
        exit
    }
    /// <summary>
    /// Static, so the state outlives any single GameManager instance and starts as the first enum
    /// member, start.
    /// </summary>
    private static gameState myGameState;
    void Awake()
    {
        self = this;
    }


	void Start()
	{
		Adunion4Unity.Instance.showBannerAd(7);
	}

    public gameState isGameState
    {
        get { return ShowGameState(); }
        set { SetGameState(value); }
    }
    static gameState ShowGameState()
    {
        return myGameState;
    }
    static void SetGameState(gameState State)
    {
        myGameState = State;
    }

}
