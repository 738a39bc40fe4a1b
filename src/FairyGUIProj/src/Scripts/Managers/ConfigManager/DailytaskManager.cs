/*
 * Holds the dailytask config rows loaded through ConfigManager and indexes them by dailytask_id in
 * dic, so callers can look tasks up directly once Load has run.
 */
using UnityEngine;
using System.Collections.Generic;
using LitJson;

public class dailytask
{
    public int dailytask_id;
    public int openlv;
    public int dailytask_groupid;
    public int task_type;//任务达成条件 1单局 2累计（会话）无上限 3累计（会话）气泡上限 4打开窗口 5分享 6登录
    public int task_condition;
    public int task_parameter;
    public int task_need;
    public string reward_id;
    public string reward_count;
}


public class DailytaskManager
{
    private List<dailytask> datas;
    public Dictionary<int, dailytask> dic = new Dictionary<int, dailytask>();
	public void Load()
	{
        if (datas != null)
            datas.Clear();
        // Both the old list and dic are emptied, so a repeated Load rebuilds the index from the
        // fresh rows only.
        dic.Clear();
        datas = ConfigManager.Load<dailytask>();
        for (int i = 0; i < datas.Count; i++)
        {
            // Dictionary.Add throws on a repeated dailytask_id, so ids must be unique in the
            // config.
            dic.Add(datas[i].dailytask_id, datas[i]);
        }
        Debug.Log("DailytaskManager datas : " + LitJson.JsonMapper.ToJson(datas));
    }
}
