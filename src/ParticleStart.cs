/*
 * Starts a lift zone: OnEnable resets the flag and shows the wudi object at its start point. Once
 * the player enters, every frame calls RoleJump, which keeps the role rising at jumpSpeed until
 * ParticleStartEnd clears isRoleIn.
 */
using UnityEngine;

public class ParticleStart : MonoBehaviour {
    public static ParticleStart self;
    public bool isRoleIn;
    public GameObject wudi;
    public Transform wudiInitPosition;
    void Start()
    {
        // self is set in Start, not Awake, so it refers to the instance that started most
        // recently.
        self = this;
    }
    void OnEnable()
    {
        isRoleIn = false;
        wudi.transform.position = wudiInitPosition.position;
        wudi.SetActive(true);
    }
    void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("player"))
        {
            isRoleIn = true;
        }
        
    }
    void Update()
    {
        if (!isRoleIn) return;
        RoleAction.self.RoleJump();
    }
}
