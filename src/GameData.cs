using UnityEngine;

/// <summary>
/// Thin wrapper over PlayerPrefs for persisted money, life, score table, distance and unlock flags.
/// </summary>
public class GameData : MonoBehaviour {

    public enum data
    {
        life,
        money,
        score,
        distance
    }
    public static GameData self;

    void Awake()
    {
        self = this;
    }

    void SetData(data playerData,int value)
    {
        switch (playerData)
        {
            case data.money:
                PlayerPrefs.SetInt("money", value);
                break;
            case data.life:
                PlayerPrefs.SetInt("life", value);
                break;
            case data.score:
                // Inserts value into a descending table kept in keys score1..score3. Each slot the
                // value beats is taken over, and the displaced value carries on to the lower
                // slots. Example: table 9,5,2 and value 6 gives 9,6,5.
                for (int i = 1; i < 4; i++)
                {
                    if (value > PlayerPrefs.GetInt("score" + i, 0))
                    {
                        int temp = PlayerPrefs.GetInt("score" + i, 0);
                        PlayerPrefs.SetInt("score" + i, value);
                        value = temp; 
                    }
                }
                break;
            case data.distance:
                PlayerPrefs.SetInt("distance", value);
                break;
            default:
                break;
        }
    }

    int GetData(data playerData)
    {     
        switch(playerData)
        {
            case data.money:
                return PlayerPrefs.GetInt("money", 0);
            case data.life:
                return PlayerPrefs.GetInt("life", 0);
            case data.score:
                // Reads the top of the ranked score1..score3 keys that SetData writes.
                return PlayerPrefs.GetInt("score1", 0);
            case data.distance:
                return PlayerPrefs.GetInt("distance", 0);
            default:
                return 0;
        }
    }

    public int Load(data playerData)
    {
        return GetData(playerData);
    }

    public int Save(data playerData,int value)
    {
        SetData(playerData, value);
        // Always returns 1 whatever was written.
        return 1;
    }


    //解锁角色
    public void UnLockRole(string roleTag)
    {
		// Any tag string becomes its own PlayerPrefs key; a value of 1 means unlocked.
		PlayerPrefs.SetInt(roleTag,1);
    }

    //解锁关卡
    public void UnLockScene(string sceneTag)
    {
        PlayerPrefs.SetInt(sceneTag, 1);
    }
    //检查是否有该角色
	public int GetLockRole(string roleTag)
	{
        // Returns 0 for a tag that was never unlocked.
        return PlayerPrefs.GetInt(roleTag,0);
	}
    //检查该关卡是否已经解锁
    public int GetLockScene(string sceneTag)
	{
        return PlayerPrefs.GetInt(sceneTag, 0);
	}
}
