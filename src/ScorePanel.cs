/*
 * Each time the panel opens, fills three labels from the PlayerPrefs keys score1 to score3,
 * showing 0 for any missing key.
 */
using UnityEngine;

public class ScorePanel : MonoBehaviour {
    public UILabel score1;
    public UILabel score2;
    public UILabel score3;

	void OnEnable () {
        score1.text = "No1:" + PlayerPrefs.GetInt("score1", 0);
        score2.text = "No2:" + PlayerPrefs.GetInt("score2", 0);
        score3.text = "No3:" + PlayerPrefs.GetInt("score3", 0);
	}
}
