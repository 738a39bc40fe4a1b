/*
 * Loads reward_constant rows keyed by reward_name and returns them by name.
 */
using UnityEngine;
using System.Collections.Generic;
using LitJson;

public class reward_constant
{
    public int reward_id;
    public string reward_name;
    public string desc;
    public string reward_itemid;
    public string item_count;

    public List<GameItem> rewardlist;

    /// <summary>
    /// Builds rewardlist from the id and count strings. Load does not call this, so rewardlist
    /// stays null until Init runs.
    /// </summary>
    public void Init()
    {
        rewardlist = GameCommon.GetItemListByConf(reward_itemid, item_count);
    }
}

public class RewardConstantManager
{
    public List<reward_constant> datas;
    public Dictionary<string, reward_constant> dic = new Dictionary<string, reward_constant>();
	public void Load()
	{
        if (datas != null)
            datas.Clear();
        dic.Clear();
        datas = ConfigManager.Load<reward_constant>();
        for (int i = 0; i < datas.Count; i++)
        {
            dic.Add(datas[i].reward_name, datas[i]);
        }

	}

    public reward_constant GetReward(string name)
    {
        // Throws KeyNotFoundException for an unknown name.
        return dic[name];
    }

}
