// Managers of the activity tables (settings, activity list, exchange codes, first-charge gift, roulette).
using System.Collections.Generic;

/// <summary>活动设置</summary>
public class activity_set
{
    public int activity_update_time;
    public float roulette_time;
    public int first_gift_level;
    public int gift_packs_level;
    public int sign_in_diamond;
}

public class SetManager
{
    private List<activity_set> datas;

    public void Load()
    {
        datas = ConfigManager.Load<activity_set>();
    }

    /// <summary>
    /// Expects Load to have run and the table to have at least one row. Only the first row is used.
    /// </summary>
    public activity_set GetSetInfo()
    {
        return datas[0];
    }
}

public class ActListManager
{
    private List<activity_effective> datas;

    public void Load()
    {
        datas = ConfigManager.Load<activity_effective>();
    }

    public List<activity_effective> GetData()
    {
        return datas;
    }
}

public class ExchangeManager
{
    private List<activity_exchange> datas;

    public void Load()
    {
        datas = ConfigManager.Load<activity_exchange>();
    }

    /// <summary>
    /// A linear scan that returns the first row whose code_type equals the argument, or null when
    /// no row does.
    /// </summary>
    public activity_exchange GetExchangeInfo(string p_codeType)
    {
        for (int i = 0; i < datas.Count; i++)
        {
            if (datas[i].code_type == p_codeType)
                return datas[i];
        }
        return null;
    }
}

public class FirstGiftManager
{
    public List<activity_first_gift> datas;

    public void Load()
    {
        datas = ConfigManager.Load<activity_first_gift>();
    }

    public List<FirstGiftPropInfo> GetPropInfo()
    {
        List<FirstGiftPropInfo> list = new List<FirstGiftPropInfo>();
        // Each row can yield several items: reward_itemid "101;102" with item_count "5;1" gives
        // (101, 5) and (102, 1).
        for (int i = 0; i < datas.Count; i++)
        {
            string[] ids = datas[i].reward_itemid.Split(';');
            string[] counts = datas[i].item_count.Split(';');
            // The loop walks the ids, so item_count needs at least as many entries as
            // reward_itemid. Extra counts are ignored, and a non-numeric entry makes int.Parse
            // throw.
            for (int j = 0; j < ids.Length; j++)
            {
                FirstGiftPropInfo info = new FirstGiftPropInfo();
                info.m_id = int.Parse(ids[j]);
                info.m_count = int.Parse(counts[j]);
                list.Add(info);
            }
        }
        return list;
    }
}

public class RouletteOneManager
{
    public List<activity_roulette_1> datas;

    public void Load()
    {
        datas = ConfigManager.Load<activity_roulette_1>();
    }
}

public class RouletteTwoManager
{
    private List<activity_roulette_2> datas;

    public void Load()
    {
        datas = ConfigManager.Load<activity_roulette_2>();
    }

    /// <summary>
    /// Returns the first row of the group, or null if the group has no rows.
    /// </summary>
    public activity_roulette_2 GetItemInfoUseGroup(int p_groupId)
    {
        for (int i = 0; i < datas.Count; i++)
        {
            if (datas[i].roulette_group_id == p_groupId)
                return datas[i];
        }
        return null;
    }

    /// <summary>
    /// Counts the reward rows that share a group id, giving 0 for an unknown group.
    /// </summary>
    public int GetGroupItemCount(int p_groupId)
    {
        int count = 0;
        for (int i = 0; i < datas.Count; i++)
        {
            if (datas[i].roulette_group_id == p_groupId)
                count++;
        }
        return count;
    }

    /// <summary>
    /// A reverse lookup: returns the group of the first row matching both item id and count, or -1
    /// when no row does.
    /// </summary>
    public int GetItemGroupId(int p_itemId, int p_count)
    {
        for (int i = 0; i < datas.Count; i++)
        {
            if (datas[i].reward_itemid == p_itemId && datas[i].item_count == p_count)
                return datas[i].roulette_group_id;
        }
        return -1;
    }
}
