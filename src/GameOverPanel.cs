/*
 * When shown, adds the run's money to the saved total, saves the score, and shows it beside the
 * value stored under score1.
 */
using UnityEngine;

public class GameOverPanel : MonoBehaviour {
    public UILabel score;
    public UILabel record;

    void OnEnable() {
        GameData.self.Save(GameData.data.money, RoleAction.self.roleAtt.Money + GameData.self.Load(GameData.data.money));
        GameData.self.Save(GameData.data.score, (int)RoleAction.self.roleAtt.Score);
        score.text = "Score:" + (int)RoleAction.self.roleAtt.Score;
        record.text = "Record:" + PlayerPrefs.GetInt("score1", 0);
    }
}
