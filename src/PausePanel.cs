/*
 * Shows the run's money and score while paused; each time the panel opens, an interstitial ad is
 * requested.
 */
using UnityEngine;

public class PausePanel : MonoBehaviour {
    public UILabel money;
    public UILabel score;

	// Update is called once per frame
	void Update () {
        money.text = string.Empty + RoleAction.self.roleAtt.Money;
        score.text = string.Empty + (int)RoleAction.self.roleAtt.Score;
	}

    /// <summary>
    /// Resumes the running state and restarts the role in the current scene.
    /// </summary>
    public void ReStart()
    {
        GameManager.self.isGameState = GameManager.gameState.runing;
        RoleAction.self.ReStart(SceneManager.self.GetSceneIndex); 
    }
    public void GameContinue()
    {
        GameManager.self.isGameState = GameManager.gameState.runing;
    }
    public void GoToMenu()
    {
        RoleAction.self.ReStart(SceneManager.self.GetSceneIndex); 
        // Idle is written after ReStart, so it is the role state this method leaves.
        RoleAction.self.IsRoleState = RoleAction.roleState.idle;
    }
    void OnEnable()
    {
        Adunion4Unity.Instance.showInterstitialAd("gamepause");
    }
}
