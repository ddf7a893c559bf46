using UnityEngine;

/// <summary>
/// Hazard that follows the player upward at a fixed distance below and never moves down; touching
/// it ends the run.
/// </summary>
public class DeadBox : MonoBehaviour {
	public static DeadBox self;
	public GameObject player;

	/// <summary>
	/// The highest position the box has reached; Init resets it for a new run.
	/// </summary>
	Vector3 highest = new Vector3(0,-100,0);
	Vector3 target = new Vector3(0,-50,0);
	public float positionOfPlayer;
	// Use this for initialization
	void Start () 
	{
		self = this;
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (RoleAction.self.GetRoleActionType == RoleAction.roleActionType.jump)
		{
			target = new Vector3(0,player.transform.position.y - positionOfPlayer,0);
		// Only a higher target moves the box, so it keeps its height while the player falls.
		if (target.y > highest.y)
		{
			transform.position = target;
			highest = transform.position;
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
        highest = initPosition;
    }
}
