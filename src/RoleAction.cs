/*
 * Drives the player role each frame while the game is running and the role is alive. It turns
 * device tilt into sideways movement, applies jump speed and per-frame gravity, and spends a life
 * when a wall is hit. ReStart rebuilds the level through SceneManager, resets the model, camera,
 * dead box and stats, and then sets the role to normal. Triggers elsewhere call RoleJump,
 * AddMoney, AddScore and RoleDead, and CameraMove and DeadBox read GetRoleActionType.
 */
using UnityEngine;

public class RoleAction : MonoBehaviour {
	[HideInInspector]
	public enum roleActionType {normal,jump,down};
	[HideInInspector]
	public enum roleState {idle,normal,death};
    [HideInInspector]
    public enum roleTurnType { normal, left, right};
    [HideInInspector]
    public RoleAttribute roleAtt;
    public static RoleAction self;
    [HideInInspector]
    roleState isRoleState;
    [HideInInspector]
    roleTurnType isRoleTurnType;
    [HideInInspector]
    roleActionType isRoleActionType;
    //角色初始速度
    public float jumpSpeed;
    //下坠速度
    public float downSpeed;
    //水平移动速度
    public float horizontalSpeed;
    //当前的水平速率（用于跳跃）
    [HideInInspector]
    public float curSpeed;
    //生命次数
    public int[] life;
    //是否死亡
    bool hitWall;
    public Transform playParent;
    //角色模型
    public GameObject[] models;
	public int model;

    public Transform firstPostion;
    /// <summary>
    /// ani is assigned only in Init, so RoleJump and the animation methods need Init to have run
    /// first.
    /// </summary>
    Animation ani;
    string playerTag;
    bool initMap = false;
    public GameObject scene0;
    public GameObject myCamera;
    public Transform cameraFirstPosition;
    public GameObject myDeadBox;
    public Transform deadBoxFirstPosition;

    /// <summary>
    /// Set by RoleJump for one frame so that ApplyMove skips gravity that frame, and cleared at the
    /// end of ApplyMove.
    /// </summary>
    bool jumpBool = false;
    Vector3 turnSpeed = Vector3.zero;

    public GameObject particleRun;

    void Awake()
    {
        self = this;
    }
    
    void Start ()
    {
		roleAtt = new RoleAttribute();

    }
    void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("end"))
        {
            particleRun.SetActive(true);
        }
        else if (other.CompareTag("start"))
        {
            particleRun.SetActive(false);
        }

    }
	// Update is called once per frame
	void Update ()
    {
        if (GameManager.self.isGameState != GameManager.gameState.runing)
            return;
        // Init leaves the role idle, so nothing moves until ReStart sets it to normal.
        if (isRoleState == roleState.death || isRoleState == roleState.idle)
            return;
        // ApplyActionType reads curSpeed as the previous frame left it, and ApplyState runs after
        // ApplyMove, so a wall hit both relaunches the role and costs a life in the same frame.
        ApplyActionType();
        ApplyMove();
        ApplyState();
    }
    //初始化
    void Init()
    {
        particleRun.SetActive(false);
        scene0.SetActive(true);
        CameraInit();//初始化相机
        DeadBoxInit();//初始化死亡盒子
        // The life array is indexed by model, so each model has its own starting lives.
        int myModel = model;
        SetModel(myModel);
        roleAtt.Life = life[myModel];
        roleAtt.Money = 0;
        roleAtt.Score = 0;
        roleAtt.Distance = 0;
        
        hitWall = false;
        playerTag = models[myModel].tag;
        ani = models[myModel].animation;
        // Orients the model to the left and flips horizontalSpeed, unless the turn type is already
        // left.
        ChangeRoleTurnTypeL();
        transform.position = firstPostion.position;
        self.isRoleState = roleState.idle;
        isRoleActionType = roleActionType.normal;   
    }
    //重新开始
    public void ReStart(int initSceneKind)
    {
        // The scene is rebuilt first, and then Init resets the role to idle; the last line
        // overrides that state with normal so Update starts acting.
        SceneManager.self.ReStart(initSceneKind);
        Init();
        self.isRoleState = roleState.normal;
    }
    //设置初始模型
    void SetModel(int myModel)
    {
        // The model is shown only if the game state is already runing when this is called, and it
        // is reparented under the role at the role's position.
        if (GameManager.self.isGameState == GameManager.gameState.runing)
            models[myModel].SetActive(true);
        else
            models[myModel].SetActive(false); 
        
        models[myModel].transform.position = self.transform.position;
        models[myModel].transform.parent = this.gameObject.transform;
    }
    //设置角色状态
    void ApplyActionType()
    {
        // A speed of exactly 0 counts as down.
        if (curSpeed > 0)
            isRoleActionType = roleActionType.jump;
        else
            isRoleActionType = roleActionType.down;
    }
    //应用角色的移动
    void ApplyMove ()
    {
		// Speeds are per frame and not scaled by Time.deltaTime. Tilt is capped at 2 above but not
		// below, and a positive tilt moves the role along its local -x.
		turnSpeed.x = Input.acceleration.x;		
		turnSpeed.x = Mathf.Min(turnSpeed.x, 2f);
        if (turnSpeed.x > 0)
        {
            isRoleTurnType = roleTurnType.right;
        }
        else
        {
            isRoleTurnType = roleTurnType.left;
        }
        if (isRoleTurnType == roleTurnType.left)
        {

            self.transform.Translate(Vector3.left * turnSpeed.x);
            models[model].transform.rotation = Quaternion.AngleAxis(-270, Vector3.up);
        }
        else
        {
            self.transform.Translate(Vector3.left * turnSpeed.x);
            models[model].transform.rotation = Quaternion.AngleAxis(-90, Vector3.up);
        }  
		// A wall hit relaunches the role at full jumpSpeed in the same way a jump does.
		if (hitWall)
		{
			curSpeed = jumpSpeed;	
		}
        // Example: jumpSpeed 0.5 and downSpeed 0.02 give 0.5 on the jump frame, then 0.48 and so
        // on, reaching 0 after 25 more frames, when the action type turns to down.
        if (!jumpBool)
        {
            curSpeed -= downSpeed;
        }
        self.transform.Translate(Vector3.up * curSpeed);
        jumpBool = false;

    }
    //应用角色的状态
   void ApplyState()
    {
		if (hitWall)
        {
            // Example: Life 2 and a hit leave Life 1 with hitWall cleared. A second hit brings
            // Life to 0, sets death and calls RoleDead.
            roleAtt.Life--;
			if (roleAtt.Life > 0)
			{
				hitWall = false; 
			}
			else 
			{
				isRoleState = roleState.death;
			}
        }
		if (roleAtt.Life <= 0)
		{
			RoleDead ();
		}
    }
    //设置角色翻转
    public void ChangeRoleTurnTypeL()
    {
        if (isRoleTurnType == roleTurnType.left)
        {
            return;
        }
        // horizontalSpeed flips sign only on a real change of direction, which the early return
        // guarantees.
        models[model].transform.rotation = Quaternion.AngleAxis(-270, Vector3.up);
        horizontalSpeed = -horizontalSpeed;
        isRoleTurnType = roleTurnType.left;
    }
    public void ChangeRoleTurnTypeR()
    {
        if (isRoleTurnType == roleTurnType.right)
        {
            return;
        }
        models[model].transform.rotation = Quaternion.AngleAxis(-90, Vector3.up);
        horizontalSpeed = -horizontalSpeed;
        isRoleTurnType = roleTurnType.right;
    }
    //角色跳跃
    public void RoleJump()
    {
        // jumpBool keeps this frame's jump speed from being reduced by gravity in ApplyMove.
        jumpBool = true;
        curSpeed = jumpSpeed;
        PlayJumpAni(models[model].tag);
    }
    //角色的状态值
    public roleActionType GetRoleActionType
    {
        get { return isRoleActionType; }
    }

    public bool HitWall
    {
        get { return hitWall; }
        set { hitWall = value; }
    }

	public void RoleDead()
	{
        // Setting the state to start makes both this Update and RoleControl stop acting until the
        // game runs again.
        isRoleState = roleState.death;
        Recycle();
        UIManager.self.GameToGameOver();
        GameManager.self.isGameState = GameManager.gameState.start;
	}
    public roleState IsRoleState
    {
        get { return isRoleState; }
        set { isRoleState = value; }
    }

    public void AddMoney()
    {
        roleAtt.Money++;
        MusicPlay.self.PlayCoinSound();
    }
    public void AddScore(float myScore)
    {
        roleAtt.Score += myScore;
    }
    public void AddDistance(float myDistance)
    {
        roleAtt.Distance += myDistance;
    }

	public void Recycle()
    {     
        // Parks the model under playParent and hides it. A model that faced right is first turned
        // to 180 degrees.
        models[model].transform.position = playParent.position;
        if (isRoleTurnType == roleTurnType.right)
        {
            models[model].transform.rotation = Quaternion.AngleAxis(180, Vector3.up);
        }
        models[model].SetActive(false);
        models[model].transform.parent = playParent;
    }

    public void PlayJumpAni(string _aniName)
    {
        // The clip name is the model's tag plus "_jump"; for example, tag "man" plays "man_jump".
        ani.Play(_aniName + "_jump");
        MusicPlay.self.PlayJumpSound();
    }

    public void PlayDownAni(string _aniName)
    {
        ani.Play(_aniName);
    }

    public void CameraInit()
    {
        myCamera.transform.position = cameraFirstPosition.position;
    }

    public void DeadBoxInit()
    {
        // Resetting the highest mark in DeadBox as well as its position lets the box follow the
        // role again from the start point.
        DeadBox.self.Init(deadBoxFirstPosition.position);
        myDeadBox.transform.position = deadBoxFirstPosition.position;
    }
}
