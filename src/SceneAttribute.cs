/*
 * Holds a level segment's flags for money, props and traps. All three default to false, and
 * SceneControl sets ShowMoney.
 */
using UnityEngine;

public class SceneAttribute {

	 bool showMoney;
     bool showProps;
     bool showTraps;

	public  bool ShowMoney
	{
        get { return showMoney; }
        set { showMoney = value; }
	}
    public bool ShowProps
    {
        get { return showProps; }
        set { showProps = value; }
    }
    public bool ShowTraps
    {
        get { return showTraps; }
        set { showTraps = value;  }
    }
}
