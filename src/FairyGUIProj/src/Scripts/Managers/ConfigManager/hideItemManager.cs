/*
 * Loads hide_item rows, indexes them by hide_id, and groups them by scene_id into datasOfScene,
 * leaving out rows whose unlock_type is none. numOfMap reports a fixed count while _tempNumOfMap
 * is not -1, and otherwise the number of scenes seen.
 */
using UnityEngine;
using System.Collections.Generic;
using LitJson;


public class hide_item
{
    public int hide_id;
    public string hide_name;
    public string hide_info;
    public string hide_model;
    public int hide_quality;
    public int scene_id;
    public float hide_mass;
    public float hide_speed;
    public int hide_hp;
    public int condition_hit;
    public UnlockType unlock_type;//解锁类型（0默认 1任务 2金币 3钻石 4分享）
    public int unlock_price;
    public int hide_value;//道具价格/砸蛋
}


public class HideItemManager 
{
    public Dictionary<int, hide_item> dic = new Dictionary<int, hide_item>();
    public List<hide_item> datas { get; private set; }
    public Dictionary<int, List<hide_item>> datasOfScene = new Dictionary<int, List<hide_item>>();

    private int _tempNumOfMap = 4;  // 临时的地图数量，-1则不使用临时数据。
    /// <summary>
    /// With _tempNumOfMap at 4, this returns 4 no matter how many scenes load.
    /// </summary>
    public int numOfMap { get { return _tempNumOfMap != -1 ? _tempNumOfMap : datasOfScene.Count; } }


    public void Load()
    {
        if (datas != null)
            datas.Clear();
        datasOfScene.Clear();
        dic.Clear();
        datas = ConfigManager.Load<hide_item>();
        for (int i = 0; i < datas.Count; i++)
        {
            dic.Add(datas[i].hide_id, datas[i]);
            
            // Every scene gets a key even when all its items are of type none, so a scene's list
            // may be empty.
            if (!datasOfScene.ContainsKey(datas[i].scene_id))
                datasOfScene.Add(datas[i].scene_id, new List<hide_item>());
            if(datas[i].unlock_type != UnlockType.none)
                datasOfScene[datas[i].scene_id].Add(datas[i]);
        }
    }

    public hide_item GetItemById(int id)
    {
        if (dic.ContainsKey(id))
            return dic[id];
        else
            return null;
    }

    public hide_item GetItemByModelname(string modelname)
    {
        for (int i = 0; i < datas.Count; i++)
        {
            // This is a linear scan by exact model name: the first match wins, and null is
            // returned when nothing matches.
            if (datas[i].hide_model == modelname)
                return datas[i];
        }
        return null;
    }

    /// <summary>
    /// Gives the same result as GetItemById: the row for id, or null.
    /// </summary>
    public hide_item IsHideId(int id)
    {
        hide_item hide = null;
        if(dic.ContainsKey(id))
        {
            hide = dic[id];
        }
        return hide;
    }
}
