/*
 * Loads seek_list rows keyed by seek_id and returns a row by id, or null when absent. The manager
 * also carries tuning fields with fixed starting values, which none of the shown methods read.
 */
using UnityEngine;
using System.Collections.Generic;
using LitJson;

public class seek_list
{
    public int seek_id;
    public string seek_name;
    public string seek_info;
    public string seek_model;
    public string seek_sound;
    public float seek_sound_time;
    public int seek_quality;
    public int seek_range;
    public int seek_damage;
    public float seek_rate;
    public float seek_mass;
    public float seek_speed;
    public int seek_hp;
    public int unlock_type;//解锁类型（0默认 1任务 2金币 3钻石 4分享）
    public int unlock_price;
    public int seek_value;
    public int seekai_detect;
    /// <summary>
    /// IDLE切换到行动的概率
    /// </summary>
    public float seekai_find;

    public float seekai_atkrandom;
}

public class Seek_listManager 
{
    public List<seek_list> datas;
    public Dictionary<int, seek_list> dic = new Dictionary<int, seek_list>();

    /// <summary>
    /// 每一帧下降的比例
    /// </summary>
    public float hpLerp = 1f;

    /// <summary>
    /// 每一级别攻击力下降的比例
    /// </summary>
    public float atkLerp = 1f;

	public float speedLerp_goods = 0.15f;

	public float speedLerp_seek = 0.2f;

    /// <summary>
    ///玩家移动速度的最小值
    /// </summary>
    public float speedsMin = 1.99f;


	public void Load()
	{
        // Because datas is public, clearing the old list also empties it for any caller still
        // holding it.
        if (datas != null) 
		{
			datas.Clear();
		}
             
		dic.Clear();
        datas = ConfigManager.Load<seek_list>();
        for (int i = 0; i < datas.Count; i++)
        {
            // Add throws on a repeated seek_id.
            dic.Add(datas[i].seek_id, datas[i]);
        }
	}

    /// <summary>
    /// Returns the row for id, or null when it is absent.
    /// </summary>
    public seek_list IsRoleId(int id)
    {
        seek_list role = null;
        if(dic.ContainsKey(id))
        {
            role = dic[id];
        }
        return role;
    }
    public seek_list GetRoleInfo(int id)
    {
        
        // Checks through IsRoleId and then reads dic, so the result is the same as IsRoleId's.
        if(IsRoleId(id) != null)
        {
            return dic[id];
        }
        return null;
    }
}
