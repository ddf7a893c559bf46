/*
 * Switches between the game's UI panels and exposes a static self reference for other scripts.
 * Awake keeps the screen from sleeping, and Start opens the login panel over the start panel. Each
 * transition method activates the target panel before deactivating the source, so the target's
 * OnEnable runs while the source is still active. Panels opened this way run their own OnEnable
 * logic, such as saving results on game over or requesting an ad on pause.
 */
using UnityEngine;

public class UIManager : MonoBehaviour {
    public static UIManager self;

    public GameObject startPanel;
    public GameObject chooseRolePanel;
    public GameObject chooseScecePanel;
    public GameObject gameOverPanel;
    public GameObject gamePanel;
    public GameObject pausePanel;
    public GameObject scorePanel;
    public GameObject exitPanel;
    public GameObject LoginPanel;

    void Awake()
    {
        self = this;
        // NeverSleep stops the device from dimming or locking the screen during play.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
    }

    // Use this for initialization
    void Start () {
        // Both panels are active at once; the login panel hides itself when loading reaches 0.9,
        // leaving the start panel.
        LoginPanel.SetActive(true);
        startPanel.SetActive(true);
    }
    
    //内部功能函数
    public void StartToChooseRole()
    {
        chooseRolePanel.SetActive(true);
        startPanel.SetActive(false);
    }

    

    public void StartToScore()
    {
        scorePanel.SetActive(true);
        startPanel.SetActive(false);
    }

    public void StartToExit()
    {
        exitPanel.SetActive(true);
        startPanel.SetActive(false);
    }

    public void ChooseRoleToChooseScene()
    {
        chooseScecePanel.SetActive(true);
        chooseRolePanel.SetActive(false);
    }

    public void ChooseRoleToStart()
    {
        startPanel.SetActive(true);
        chooseRolePanel.SetActive(false);
    }
    
    public void ChooseSceneToGame()
    {
        gamePanel.SetActive(true);
        chooseScecePanel.SetActive(false);
    }
    public void ChooseSceneToChooseRole()
    {
        chooseRolePanel.SetActive(true);
        chooseScecePanel.SetActive(false);
    }

    public void GameToPause()
    {
        pausePanel.SetActive(true);
        gamePanel.SetActive(false);
    }
    public void GameToGameOver()
    {
        gameOverPanel.SetActive(true);
        gamePanel.SetActive(false);
    }

    public void PauseToGame()
    {
        gamePanel.SetActive(true);
        pausePanel.SetActive(false);
    }
    public void PauseToStart()
    {
        startPanel.SetActive(true);
        pausePanel.SetActive(false);
    }

    public void GameOverToStart()
    {
        startPanel.SetActive(true);
        gameOverPanel.SetActive(false);
    }

    /// <summary>
    /// Goes from game over straight back to the game panel without passing through the start panel.
    /// </summary>
    public void GameOverToGame()
    {
        gamePanel.SetActive(true);
        gameOverPanel.SetActive(false);

    }

    
    public void ScoreToStart()
    {
        startPanel.SetActive(true);
        scorePanel.SetActive(false);
    }
    public void ExitToStart()
    {
        startPanel.SetActive(true);
        exitPanel.SetActive(false);
    }
}
