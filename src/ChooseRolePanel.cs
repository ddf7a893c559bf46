/*
 * Drives the role selection screen: the arrows step a wrapping index through roles, move camera1
 * to the matching position and set RoleAction's model. Each frame the labels refresh, and the go
 * button shows only for unlocked roles. The roles, cameraPosition and roleCost lists share that
 * index, so they must line up.
 */
using UnityEngine;
using System.Collections.Generic;

public class ChooseRolePanel : MonoBehaviour {
    public UILabel myMoney;
    public UILabel unlockCost;
    public UIButton go;//解锁 或者 返回
 
    public List<GameObject> roles;
    public List<GameObject> cameraPosition;//摄像机位置
    /// <summary>
    /// 角色解锁所需花费
    /// </summary>
    public List<int> roleCost;
    public GameObject camera1;
    private int index; //当前游戏人物
    private int count; //游戏人物数量

    public GameObject Gamedata;
	// Use this for initialization
	void Start () {
        // Counts the roles so the arrows know where to wrap.
        foreach (var item in roles)
        {
            count++;
        }
        GameData.self.UnLockRole("man1");//默认解锁第一个小人
	}
	
	// Update is called once per frame
	void Update () {      
        myMoney.text = string.Empty + GameData.self.Load(GameData.data.money);
        unlockCost.text = string.Empty + roleCost[index];
        if (IsBuyRole(roles[index].tag))
            go.gameObject.SetActive(true);
        else
            go.gameObject.SetActive(false);
	}
    void OnEnable()
    {
        RoleAction.self.model = index;
    }
    public void TurnLeft()
    {
        index--;
        // Stepping left from the first role wraps to the last: with 3 roles, index 0 becomes 2.
        if (index == -1)
        {
            index = count-1;
        }

        camera1.transform.position = cameraPosition[index].transform.position;
        RoleAction.self.model = index;
        if (IsBuyRole(roles[index].tag))
            go.gameObject.SetActive(true);
        else
            go.gameObject.SetActive(false);
    }
    public void TurnRight()
    {
        index++;
        if (index == count)
        {
            index=0;
        }
        camera1.transform.position = cameraPosition[index].transform.position;
        RoleAction.self.model = index;
        if (IsBuyRole(roles[index].tag))
            go.gameObject.SetActive(true);
        else
            go.gameObject.SetActive(false);
    }

    private bool IsBuyRole(string roleTag)
    {
        // A role counts as unlocked only when its stored value is exactly 1.
        if (GameData.self.GetLockRole(roleTag) == 1)
        {
            return true;
        }
        else
        {
            return false;
        }
    }
    public void BuyRole()
    {
        // Money is checked first and the lock second, and a purchase happens only when both checks
        // pass; for example, 500 saved with a cost of 300 leaves 200.
        if (GameData.self.Load(GameData.data.money) >= roleCost[index])
        {
            if (!IsBuyRole(roles[index].tag))
            {
                GameData.self.Save(GameData.data.money, GameData.self.Load(GameData.data.money) - roleCost[index]);
                GameData.self.UnLockRole(roles[index].tag);
            }
        }
    }
}
