/*
 * Drives the scene selection screen with the same wrapping index and camera moves as role
 * selection, but the arrows only move the camera and leave the button to the next Update. Buying
 * spends saved money and unlocks the scene's tag through GameData. Confirming shows one game scene
 * object, sets the game running and restarts the role in that scene. The scenes, cameraPosition,
 * sceneCost and gameScene lists share the index.
 */
using UnityEngine;
using System.Collections.Generic;

public class ChooseScenePanel : MonoBehaviour {
    public UILabel myMoney;
    public UILabel unlockCost;
    public UIButton go;

    public List<GameObject> scenes;
    public List<GameObject> cameraPosition;
    public List<int> sceneCost;
    public List<GameObject> gameScene;
    public GameObject camera1;

    private int index;
    private int count;
    // Use this for initialization
    void Start()
    {
        foreach (var item in scenes)
        {
            count++;
        }

        GameData.self.UnLockRole(scenes[0].tag);

    }

    // Update is called once per frame
    void Update()
    {
        myMoney.text = string.Empty + GameData.self.Load(GameData.data.money);
        unlockCost.text = string.Empty + sceneCost[index];
        if (IsBuyScene(scenes[index].tag))
            go.gameObject.SetActive(true);
        else
            go.gameObject.SetActive(false);
    }
    void OnEnable()
    {
    }
    public void TurnLeft()
    {
        index--;
        if (index == -1)
        {//成索引前溢
            index = count - 1;
        }

        camera1.transform.position = cameraPosition[index].transform.position;
    }
    public void TurnRight()
    {
        index++;
        if (index == count)
        {//成索引后溢
            index = 0;
        }
        camera1.transform.position = cameraPosition[index].transform.position;
    }

    private bool IsBuyScene(string sceneTag)
    {
        // A scene counts as bought only when its stored value is exactly 1.
        if (GameData.self.GetLockScene(sceneTag) == 1)
        {
            return true;
        }
        else
        {
            return false;
        }
    }
    public void BuyScene()
    {
        // Nothing changes unless money covers the cost and the scene is still locked; for example,
        // 1000 saved with a cost of 400 leaves 600.
        if (GameData.self.Load(GameData.data.money) >= sceneCost[index])
        {
            if (!IsBuyScene(scenes[index].tag))
            {
                GameData.self.Save(GameData.data.money, GameData.self.Load(GameData.data.money) - sceneCost[index]);
                GameData.self.UnLockScene(scenes[index].tag);
            }
        }
        else
           return;
    }

    public void SureScene()
    {
        // Every scene is hidden first, so only the selected one stays active.
        foreach (var item in gameScene)
        {
            item.SetActive(false);
        }
        gameScene[index].SetActive(true);
        GameManager.self.isGameState = GameManager.gameState.runing;
        RoleAction.self.ReStart(index);
    }
    /// <summary>
    /// Does the same as SureScene.
    /// </summary>
    public void GameBegin()
    {
        foreach (var item in gameScene)
        {
            item.SetActive(false);
        }
        gameScene[index].SetActive(true);
        GameManager.self.isGameState = GameManager.gameState.runing;
        RoleAction.self.ReStart(index);
    }

}
