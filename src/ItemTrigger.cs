/*
 * Coin pickup: on any trigger entry, the role is bounced, money and score are added, a pooled coin
 * particle is played here, and the item hides.
 */
using UnityEngine;

public class ItemTrigger : MonoBehaviour {
    
    void OnTriggerEnter()
    {
        RoleAction.self.RoleJump();
		RoleAction.self.AddMoney();
        RoleAction.self.AddScore(1);
        // The particle comes from the pool inactive and is placed before it is activated;
        // Particle_Coin returns it to the pool after two seconds.
        GameObject coin = ObjectInit.self.GetObj("particle_coins");
        coin.transform.position = this.transform.position;
        coin.SetActive(true);
        Debug.Log(coin.tag);
		gameObject.SetActive(false);      
    }
}
