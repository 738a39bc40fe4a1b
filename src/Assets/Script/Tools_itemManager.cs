/*
 * tools_item is a config row with public fields filled by ConfigManager.Load<tools_item>.
 * Tools_itemManager indexes those rows by tools_id in dic, and clears the index first so Load can
 * be repeated.
 */
using System.Collections.Generic;
using LitJson;

public class tools_item
{
    public int tools_id;

    public string tools_name;

    public string tools_info;

    public string tools_icon;

    public int tools_use;

    public int tools_parameter1;

    public int tools_parameter2;

    public int tools_parameter3;

    public int tools_validtime;

    public int tools_num;

    public int birthtime_max;

    public int birthtime_min;

    public int tools_confine;

    public int tools_run_confine;

    public int tools_zombie_confine;

    public int tools_boss_confine;

    public int tools_team_confine;

    public tools_item()
    {
    }
}

public class Tools_itemManager
{
    private List<tools_item> datas;

    public Dictionary<int, tools_item> dic = new Dictionary<int, tools_item>();

    public Tools_itemManager()
    {
    }

    public void Load()
    {
        if (this.datas != null)
        {
            this.datas.Clear();
        }
        this.dic.Clear();
        this.datas = ConfigManager.Load<tools_item>();
        for (int i = 0; i < this.datas.Count; i++)
        {
            // A repeated tools_id makes Dictionary.Add throw and leaves dic partly filled.
            this.dic.Add(this.datas[i].tools_id, this.datas[i]);
        }
        UnityEngine.Debug.Log("ScenelManager datas : " + JsonMapper.ToJson(this.datas));
    }
}
