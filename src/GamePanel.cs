/*
 * Shows the running money and score each frame, with the score truncated to a whole number. It
 * keeps requesting the game music and lets a button pause the game.
 */
using UnityEngine;

public class GamePanel : MonoBehaviour {
    public static GamePanel self;
    public UILabel money;
    public UILabel score;
    void Awake()
    {
        self = this;
    }
	
	// Update is called once per frame
	void Update () {
        money.text = string.Empty + RoleAction.self.roleAtt.Money;
        score.text = string.Empty + (int)RoleAction.self.roleAtt.Score;

        MusicPlay.self.PlayGameBack();
	}

    public void PauseGame() {
        GameManager.self.isGameState = GameManager.gameState.pause;
    }
}
