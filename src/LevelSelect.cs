/*
 * Level-select window. For a chosen scene map, it collects the LevelData keys whose belongscene
 * equals that map's scene key. It then reuses or rebuilds the icons from LevelListMaker and fills
 * each one with its level number, stars and lock state.
 */
using UnityEngine;
using System.Collections.Generic;
using GameDataEditor;

public class LevelSelect : GameWindowInterface {


    public LevelListMaker maker;


    List<GameObject> levelList = new List<GameObject>();

    public SceneSelectMap nowSceneLevel;

    public SelectType1 pageSelect;


    public bool isInit;
	
    public void ShowLevel( SceneSelectMap scene)
    {
        // Showing the map that is already shown does nothing, so data changes made since then are
        // not redrawn.
        if (nowSceneLevel == scene)
        {
            return;
        }
         nowSceneLevel = scene;
        List<string> levelkeylist = new List<string>();
        // Key order from this call sets the icon order, since icons are filled by position.
        List<string> keylist =  Main.Sington().GetKeysBySchema("LevelData");
        foreach (var key in keylist)
        {
            GameDataEditor.GDELevelDataData leveldata;
            Main.Sington().GetGameDate().TryGetCustom(key, out leveldata);
            if (leveldata.belongscene == scene.nowScene.Key)
            {
                levelkeylist.Add(key);
            }
        }
        // 不曾创建列表, 或关卡数不同
        if(!isInit || levelList.Count != levelkeylist.Count)
        {
            // Icons are destroyed and remade only on the first call or when the level count
            // changes. Otherwise the existing ones are refilled.
            foreach (var old in levelList)
            {
                Destroy(old);
            }
            levelList = maker.MakeList(levelkeylist.Count);
            isInit = true;
        }

        // 计算数据
        for (int i = 0; i < levelList.Count; i++)
        {
            GameDataEditor.GDELevelDataData ndata;
            Main.Sington().GetGameDate().TryGetCustom(levelkeylist[i], out ndata);
            // The level number is the key with its first five characters dropped. A remainder of
            // "12" gives level 12, and a non-numeric remainder makes int.Parse throw.
            levelList[i].GetComponent<LevelIcon>().level =int.Parse( ndata.Key.Remove(0,5));
            levelList[i].GetComponent<LevelIcon>().starCount = ndata.nowStars;
            // The lock state must be set after level and starCount, since SetUnLock displays both.
            if(!ndata.isunlcok)
            {
                levelList[i].GetComponent<LevelIcon>().SetLock();
            }
            else
            {
                levelList[i].GetComponent<LevelIcon>().SetUnLock();
            }
        }
    }


    public void Back()
    {
        Loading.LoadScene("Garage", "Loading");
    }
}
