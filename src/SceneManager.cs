/*
 * Builds and scrolls the level as a chain of pooled segments. sceneTagList is split into SceneKind
 * equal groups, and index picks the group segments are drawn from. InitScene lays out sceneCount
 * segments, SceneChange appends one and recycles the oldest, and ReStart returns every segment to
 * the pool and builds again.
 */
using UnityEngine;
using System.Collections.Generic;

public class SceneManager : MonoBehaviour
{
    public static SceneManager self;
    [HideInInspector]
    public List<GameObject> sceneList;
    public int sceneCount = 0;
    public List<string> sceneTagList;
    public int SceneKind;
    public List<string> rewardTagList;
    int tagCount = 0;
    int recycleStart;
    int reward = 0; 
    public int index = 0;
    void Start()
    {
        self = this;
        sceneList = new List<GameObject>();
        // Integer division, and SceneKind must be nonzero. Example: 12 tags and SceneKind 3 give
        // tagCount 4, so index 1 draws tags 4 to 7.
        tagCount = sceneTagList.Count / SceneKind;
    }
    public void InitScene(int initSceneKind)
    {
        index = initSceneKind;
        recycleStart = 0;
        reward = 0;
        // Expects sceneList to be empty, as ReStart makes sure. Each segment after the first is
        // placed at the previous segment's child named "start".
        for (int i = 0; i < sceneCount; i++)
        {
            int sceneTag = UnityEngine.Random.Range(0 + tagCount * index, tagCount + tagCount * index);
            sceneList.Add(ObjectInit.self.GetObj(sceneTagList[sceneTag]));
            if (i == 0)
            {
                sceneList[i].transform.position = Vector3.zero;
                sceneList[i].SetActive(true);
            }
            else
            {
                sceneList[i].SetActive(true);
                sceneList[i].transform.position = sceneList[i - 1].transform.FindChild("start").position;
            }
        }

    }
    public void SceneChange()
    {
        reward++;
        int sceneTag = UnityEngine.Random.Range(0 + tagCount * index, tagCount + tagCount * index);
        // Every tenth call adds a reward segment. Random.Range(0, 1) on ints is always 0, so the
        // first reward tag is used.
        if (reward % 10 != 0)
        {
            sceneList.Add(ObjectInit.self.GetObj(sceneTagList[sceneTag]));
        }
        else
        {
                sceneList.Add(ObjectInit.self.GetObj(rewardTagList[UnityEngine.Random.Range(0, 1)]));
        }
        // The first call adds at index sceneCount and recycles nothing. After that, the list holds
        // sceneCount + 1 segments, the new one sits at index sceneCount + 1, and the oldest is
        // recycled.
        sceneList[sceneCount + recycleStart].SetActive(true);
        sceneList[sceneCount + recycleStart].transform.position = sceneList[sceneCount + recycleStart - 1].GetComponent<SceneControl>().GetStart;
        if (recycleStart > 0)
        {
            ObjectInit.self.Recycle(sceneList[0]);
            sceneList.RemoveAt(0);
        }
        if (recycleStart == 0)
            recycleStart++;   
    }
    public void ReStart(int initSceneKind)
    {
        foreach (GameObject child in sceneList)
        {
            ObjectInit.self.Recycle(child);
        }
        sceneList.Clear();
        InitScene(initSceneKind); 
    }

    public int GetSceneIndex
    {
        get { return index; }
    }
    
}
