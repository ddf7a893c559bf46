/*
 * Makes an item sway sideways by chance: the roll happens on each enable, and Update then bounces
 * the item between local x of -2.5 and 2.5.
 */
using UnityEngine;

public class ItemMove : MonoBehaviour {

	int turn;
    public int timeScale;
	float speed;
	public int canMoveProbablity;
    bool canMove;
	void OnEnable()
	{
        // Random.Range(0, 100) yields 0 to 99, so a canMoveProbablity of 30 makes the item move on
        // 30 percent of enables.
        if (Random.Range(0, 100) < canMoveProbablity)
        {
            canMove = true;
        }
        else
        {
            canMove = false;
        }
        if (Random.Range(0, 2) > 0)
            turn = 1;
        else
            turn = -1; 
			// The int overload excludes the upper bound, so speed is always 1.
			speed = Random.Range (1,2);

	}
	void Update () {
        if (!canMove) return;
		// Reversing turn at either bound makes the item bounce back; Vector3.left * turn with turn
		// = 1 moves it toward -x.
		if (transform.localPosition.x >= 2.5 || transform.localPosition.x <= -2.5)
			turn = turn * -1;
        transform.Translate(Vector3.left * speed * turn * Time.deltaTime * timeScale);
	
	}
}
