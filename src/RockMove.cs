/*
 * Rock sway with the same logic as ItemMove: a percentage roll on enable decides movement, the
 * direction is random, and the rock bounces between local x -2.5 and 2.5.
 */
using UnityEngine;

public class RockMove : MonoBehaviour {

	public int timeScale;
	public int canMoveProbablity;
	int turn;
	float speed;
	bool canMove;
	void OnEnable()
	{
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
		// The int overload excludes 2, so speed is 1.
		speed = Random.Range (1,2);
		
	}
	void Update () {
		if (!canMove) return;
		if (transform.localPosition.x >= 2.5 || transform.localPosition.x <= -2.5)
			turn = turn * -1;
		transform.Translate(Vector3.left * speed * turn * Time.deltaTime * timeScale);
		
	}
}
