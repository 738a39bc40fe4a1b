/*
 * Loads invited_share reward rows and filters them by invited_share_condition. Condition 1 feeds
 * the share list and the count-based queries; condition 2 feeds the share-code list. Rows compare
 * by invited_share_count, so the condition-1 list can be sorted.
 */
using UnityEngine;
using System.Collections.Generic;
using LitJson;
using System;


public class invited_share : IComparable<invited_share>
{
    public int invited_share_condition;
    public int invited_share_count;
    public string reward_itemid;
    public string item_count;

    public int CompareTo(invited_share other)
    {
        // A row sorts after null.
        if (other == null)
        {
            return 1;
        }

        return this.invited_share_count.CompareTo(other.invited_share_count);
    }
}


public class ShareRewardManager 
{
    public List<invited_share> datas;

    public void Load()
    {
        if (datas != null)
            datas.Clear();

        datas = ConfigManager.Load<invited_share>();
    }

    public List<invited_share> GetShareReward()
    {
        List<invited_share> list = new List<invited_share>();
        for (int i = 0; i < datas.Count; i++)
        {
            if (datas[i].invited_share_condition == 1)
                 list.Add(datas[i]);
        }
        return list;
    }

    public List<invited_share> GetShareCodeReward()
    {
        List<invited_share> list = new List<invited_share>();
        for (int i = 0; i < datas.Count; i++)
        {
            if (datas[i].invited_share_condition == 2)
                list.Add(datas[i]);
        }
        return list;
    }


    public int GetGiftNum(int count)
    {
        int gitf = -1;

        List<invited_share> list = new List<invited_share>();
        for (int i = 0; i < datas.Count; i++)
        {
            if (datas[i].invited_share_condition == 1)
                list.Add(datas[i]);
        }
        // Sorted ascending by count, so the returned index is the row's rank rather than its load
        // position.
        list.Sort();

        // Example: counts 3, 1, 5 sort to 1, 3, 5, so count 5 gives 2 and count 4 gives -1.
        for (int i = 0; i < list.Count; i++)
        {
            if (list[i].invited_share_count == count)
            {
                gitf = i;
                break;
            }
        }


        return gitf;
    }

    public List<invited_share> GetInfoByCount(int count)
    {
        List<invited_share> list = new List<invited_share>();

        for (int i = 0; i < datas.Count; i++)
        {
            // Keeps every condition-1 row whose threshold has been reached, in load order and
            // unsorted.
            if (datas[i].invited_share_condition == 1 && datas[i].invited_share_count <= count)
                list.Add(datas[i]);
        }

        return list;
    }
}
