/*
 * Runs the title screen: on start it restarts the role in scene 0 and requests an ad, then keeps
 * requesting the main music each frame. Buttons toggle sound, open links, request an exit ad or
 * add money.
 */
using UnityEngine;

public class StartPanel : MonoBehaviour {
    public static StartPanel self;
    public UISprite soundOpen;
    public UISprite soundClose;
    void Awake()
    {
        self = this;
    }
	// Use this for initialization
	void Start () {
        RoleAction.self.ReStart(0);
        Adunion4Unity.Instance.showInterstitialAd("gamestart");
	}
	
	// Update is called once per frame
	void Update () {

        MusicPlay.self.PlayMainBack();
	}

    public void ChangeSound()
    {
        // The two icons are swapped along with the flag, so exactly one of them shows the current
        // sound state.
        if (SoundManager.self.IsSound)
        {
            soundOpen.gameObject.SetActive(false);
            soundClose.gameObject.SetActive(true);
            SoundManager.self.IsSound = false;
        }
        else { 
            soundClose.gameObject.SetActive(false);
            soundOpen.gameObject.SetActive(true);
            SoundManager.self.IsSound = true;
        }
    }
    public void MoreGame()
    {
        Adunion4Unity.Instance.linkTo("moregame");
    }
    public void Rate()
    {
        Adunion4Unity.Instance.linkTo("gamescore");
    }
    public void Exit()
    {
        Adunion4Unity.Instance.showInterstitialAd("gameexit");
    }

    public void UpMoney()
    {
        // Adds 100000 to the saved money on each call.
        GameData.self.Save(GameData.data.money, 100000+GameData.self.Load(GameData.data.money));
    }
}
