/*
 * Loads milestone rows, answers lookups by id and by group, and builds a milestone's display text
 * from the word table. Lookups are linear scans over datas in load order. CompareTo lets a list of
 * milestones be sorted by milestone_need.
 */
using UnityEngine;
using System.Collections.Generic;
using LitJson;
using System;

public class milestone : IComparable<milestone>
{
    public int milestone_id;
    public int milestone_groupid;
    public int milestone_condition;//成就达成条件 1单局 2累计
    public int milestone_parameter;
    public int milestone_need;
    public string reward_itemid;
    public string item_count;
    public int item_num;


    public int CompareTo(milestone other)
    {
        // Any milestone sorts after null; otherwise the order follows milestone_need ascending.
        if (other == null)
        {
            return 1;
        }

        return this.milestone_need.CompareTo(other.milestone_need);
    }
}

public class AchieveManager 
{
    public List<milestone> datas;

    public void Load()
    {
        if (datas != null)
        {
            datas.Clear();
        }

        datas = ConfigManager.Load<milestone>();
    }

    public milestone GetAchieveInfo(int id)
    {
        // Returns the first row with the id, or null when none matches.
        milestone info = null;
        for (int i = 0; i < datas.Count; i++)
        {
            if (id == datas[i].milestone_id)
            {
                info = datas[i];
                break;
            }
        }
        return info;
    }

    public string GetAchieveText(int id)
    {
        milestone achieveProp = GetAchieveInfo(id);
        string s = string.Empty;
        if (achieveProp != null)
        {
            string str = "milestone_" + achieveProp.milestone_condition.ToString() + "_" + achieveProp.milestone_parameter.ToString();
            s = ConfigManager.wordStock.GetString(str);
            s = string.Format(s, achieveProp.milestone_need);
            if(achieveProp.milestone_parameter == 40)
            {
                Debug.LogError(s);
            }
        }
        return s;
    }

    public List<milestone> GetGroupAchieve(int id)
    {
        List<milestone> list = new List<milestone>();
        // The id must exist, since a null from GetAchieveInfo is dereferenced here; the result
        // includes the given milestone itself.
        int groupId = GetAchieveInfo(id).milestone_groupid;
        for (int i = 0; i < datas.Count;i++)
        {
            if (datas[i].milestone_groupid == groupId)
                list.Add(datas[i]);
        }
        return list;
    }

    public List<milestone> GetGroupAchieveByGroup(int groupId)
    {
        List<milestone> list = new List<milestone>();
        for (int i = 0; i < datas.Count; i++)
        {
            if (datas[i].milestone_groupid == groupId)
                list.Add(datas[i]);
        }
        return list;
    }
}
