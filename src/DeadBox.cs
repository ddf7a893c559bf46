using UnityEngine;

/// <summary>
/// Hazard that follows the player upward at a fixed distance below and never moves down; touching
/// it ends the run.
/// </summary>
public class DeadBox : MonoBehaviour {
	public static DeadBox self;
	public GameObject player;

	/// <summary>
	/// high1 is the highest y reached so far; Init resets it for a new run.
	/// </summary>
	Vector3 high1 = new Vector3(0,-100,0);
	Vector3 high2 = new Vector3(0,-50,0);
	public float positionOfPlayer;
	// Use this for initialization
	void Start () 
	{
		self = this;
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (RoleAction.self.GetRoleState == RoleAction.roleActionType.jump)
		{
			high2 = new Vector3(0,player.transform.position.y - positionOfPlayer,0);
		// Only a higher target moves the box, so it keeps its height while the player falls.
		if (high2.y > high1.y)
		{
			transform.position = high2;
			high1 = transform.position;
		}
		}

	}

    void OnTriggerEnter(Collider other)
    {
        if (!other.CompareTag("player")) return;
		RoleAction.self.RoleDead();
    }

    public void Init(Vector3 initPosition)
    {
        high1 = initPosition;
    }
}
