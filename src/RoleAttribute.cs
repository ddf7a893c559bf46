/*
 * Plain value holder for the role's current life, money, score and distance. RoleAction resets it
 * in Init, and life defaults to 1.
 */
using UnityEngine;

public class RoleAttribute   {
    int money;
    int life = 1;
    float score;
    float distance;

    public int Life
    {
        get { return life; }
        set { life = value; }
    }
    public int Money
    {
        get { return money; }
        set { money = value; }
    }
    public float Score
    {
        get { return score; }
        set { score = value; }
    }
    public float Distance
    {
        get { return distance; }
        set { distance = value; }
    }
}
