/*
 * Loads activity_wish_reward rows and returns one by its position in load order.
 */
using UnityEngine;
using System.Collections.Generic;
using LitJson;
using System;

public class activity_wish_reward
{
    public int wish_id;
    public string wish_info;
    public int reward_itemid;
    public int item_count;
}


public class WishManager 
{
    public List<activity_wish_reward> datas;

    public void Load()
    {
        if (datas != null)
            datas.Clear();
        datas = ConfigManager.Load<activity_wish_reward>();
    }

    public activity_wish_reward GetProp(int index)
    {
        // An index at or past Count gives null; a negative index still throws.
        if (index < datas.Count)
            return datas[index];
        return null;
    }

    
}
