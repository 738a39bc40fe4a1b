/*
 * Loads player_info rows keyed by head_role, but the head icon queries read only the first row.
 * They return its default icon, its semicolon list of unlocked icons and its list of locked ones.
 * AllHeadIcon joins the two lists with the unlocked icons first.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using LitJson;
using System;

public class player_info
{
    public int head_role;
    public string head_default;
    public string head_unlock;
    public string head_unlocking;
    public string reward_itemid;
    public string item_count;
}

public class Player_infoMananger
{
    public List<player_info> datas;
    private Dictionary<int, player_info> dic = new Dictionary<int, player_info>();

	public void Load()
	{
        if (datas != null)
            datas.Clear();
        dic.Clear();
        datas = ConfigManager.Load<player_info>();
        for (int i = 0; i < datas.Count; i++)
        {
            dic.Add(datas[i].head_role, datas[i]);
        }
	}

    public string DefultHeadIcon()
    {
        // Needs at least one loaded row, because datas[0] throws on an empty list.
        return datas[0].head_default;
    }

    public string[] DefultUnLockHeadIcon()
    {
        return datas[0].head_unlock.Split(';');
    }

    public string[] LockHeadIcon()
    {
        return datas[0].head_unlocking.Split(';');
        
    }

    public ArrayList AllHeadIcon()
    {
        ArrayList list = new ArrayList();
        // Each loop step splits the string again; the result still holds every unlocked name
        // followed by every locked one.
        for (int i = 0; i < DefultUnLockHeadIcon().Length; i++)
        {
            list.Add(DefultUnLockHeadIcon()[i]);
        }

        for (int j = 0; j < LockHeadIcon().Length; j++)
        {
            list.Add(LockHeadIcon()[j]);
        }
        return list;
    }
}
