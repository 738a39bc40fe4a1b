/*
 * Loads player_level rows and indexes them by level, so GetNeedExp can return the exp value of any
 * loaded level.
 */
using UnityEngine;
using System.Collections.Generic;
using LitJson;

public class player_level
{
    public int level;
    public int exp;
    public string reward_itemid;
    public string item_count;
}


public class Player_levelManager 
{
    private List<player_level> datas;
    public Dictionary<int, player_level> dic = new Dictionary<int, player_level>();
	public void Load()
	{
        if (datas != null)
            datas.Clear();
        dic.Clear();
        datas = ConfigManager.Load<player_level>();
        for (int i = 0; i < datas.Count; i++)
        {
            dic.Add(datas[i].level, datas[i]);
        }
        Debug.Log("Player_levelManager datas : " + LitJson.JsonMapper.ToJson(datas));
	}

    public int GetNeedExp(int p_lv)
    {
        // The indexer throws KeyNotFoundException for a level with no row.
        return dic[p_lv].exp;
    }
}
