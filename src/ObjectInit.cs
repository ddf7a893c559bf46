/*
 * Keeps a pool of inactive GameObjects grouped by tag. Start preloads initCountPrefab copies of
 * each prefab over several frames and updates progress and IsReady. GetObj hands out a pooled
 * object or makes a new one, and Recycle or AddObj puts objects back. Awake must run before any
 * AddObj or GetObj call because it creates the dictionary.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


public class ObjectInit : MonoBehaviour
{
    public static ObjectInit self = null; 
	void Awake()
	{
		self = this;
		dics = new Dictionary<string, List<GameObject>>();
	}
    public GameObject[] allPreFab;
    List<GameObject> tempList;
    Dictionary<string, List<GameObject>> dics;
    public Transform initPosition; 
	public Transform parentTsform;
    private bool isReady = false;

	/// <summary>
	/// 每种对象初始化数量
	/// </summary>
    public int initCountPrefab;

    /// <summary>
    /// Preload progress from 0 to 1. It is set after each prefab, so it reads 1 when isReady
    /// turns true.
    /// </summary>
    public static float progress;


	public bool IsReady 
	{
		get 
		{
			return isReady;
		}
		set 
		{
			isReady = value;
		}
	}
	void Start () 
	{
        StartCoroutine(InitObjects());
    } 
	IEnumerator InitObjects()
	{
		// Example: 3 prefabs with initCountPrefab 5 take 15 frames, and progress reads 1/3, 2/3
		// and 1. With an empty prefab array the loop is skipped and isReady becomes true at once.
		IsReady = false;
        int len = allPreFab.Length;
		for(int i = 0; i < len; i++)
        {
            for (int j = 0; j < initCountPrefab; j++)
            {
                GameObject gameOBJ = (GameObject)Instantiate(allPreFab[i], initPosition.position, Quaternion.identity); 
                AddObj(gameOBJ);
                // Yielding after each instantiation spreads the preload over frames, one object
                // per frame.
                yield return 1;
            }
            progress = (float)(i + 1) / len;
        }
        isReady =  true;
    } 
	//回收对象
	public void AddObj(GameObject _gameOBJ)
    {
        // Every pooled object sits inactive at initPosition under parentTsform. The key is the
        // object's tag at the time of the call, so GetObj must ask for that same tag.
        _gameOBJ.SetActive(false);
        _gameOBJ.transform.position = initPosition.position;
        string key = _gameOBJ.tag;
		_gameOBJ.transform.parent = parentTsform;
        // tempList is a shared field that is reused as the out target, and it is replaced on each
        // lookup.
        if (dics.TryGetValue(key,out tempList))
        {
            tempList.Add(_gameOBJ);
        }
        else
        {
            tempList = new List<GameObject>();
            tempList.Add(_gameOBJ);
            dics.Add(key,tempList);
        }
       
    }
	//取出对象
	public GameObject GetObj(string _tag)
    {
        GameObject tempOBJ;    
        // Objects are handed out oldest first from the front of the list, detached from the pool
        // parent and still inactive, so callers have to activate them.
        if (dics.TryGetValue(_tag, out tempList)&&tempList.Count>0)
        {
            tempOBJ = tempList[0];
            tempList.RemoveAt(0);
			tempOBJ.transform.parent = null;
            return tempOBJ;
        }
        else
        {
            // When the pool is empty, a copy of the first prefab with a matching tag is made. It
            // joins the pool only when it is recycled later. If no prefab has the tag, the result
            // is null.
            int len = allPreFab.Length;
            for (int i = 0; i < len; i++)
            {
                if (allPreFab[i].CompareTag(_tag))
                {
                    tempOBJ = (GameObject)Instantiate(allPreFab[i], initPosition.position, Quaternion.identity);
                    tempOBJ.SetActive(false);
                    return tempOBJ;
                }
            }
            return null;
        }
    }
	//回收
	public void Recycle(GameObject _gameOBJ)
    {
        AddObj(_gameOBJ);
    }
}
