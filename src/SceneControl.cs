using UnityEngine;

/// <summary>
/// Each enabled level segment rolls whether to show money and exposes its start and end points.
/// SceneManager places the next segment at GetStart.
/// </summary>
public class SceneControl : MonoBehaviour {
	public Transform start;
	public Transform end;
    public static SceneControl self;
	SceneAttribute sceneAtt;
	/// <summary>
	/// 金币出现可能性
	/// </summary>
    public float probablity;

	void OnEnable()
	{
        // self is overwritten on every enable, so it points to the segment that was enabled most
        // recently.
        self = this;
		sceneAtt = new SceneAttribute();
        // probablity is the threshold in percent, from 0 to 100.
        float roll = Random.Range(0.0f, 100.0f);
		// The float overload includes both ends, so a probablity of 0 can still pass only when the
		// roll is exactly 0.
		if (roll < probablity)
		{
			sceneAtt.ShowMoney = true;
		}

	}
	public Vector3 GetEnd {
		get { return end.position; }
	}
	public Vector3 GetStart
	{
        get { return start.position; }
	}
}
