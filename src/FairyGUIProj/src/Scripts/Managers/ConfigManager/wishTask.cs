/*
 * Loads activity_wish_task rows, finds one by wishtask_id with a linear scan, and fetches a task's
 * text from the word table.
 */
using UnityEngine;
using System.Collections.Generic;
using LitJson;

public class activity_wish_task
{
    public int wishtask_id;
    public int wishtask_groupid;
    public int wishtask_confine;//任务达成条件 1单局 2累计（会话）无上限 3累计（会话）气泡上限 4打开窗口 5分享 6登录
    public int wishtask_need;
    
}


public class WishTaskManager
{
    public List<activity_wish_task> datas;

    public void Load()
    {
        if (datas != null)
            datas.Clear();
        datas = ConfigManager.Load<activity_wish_task>();
    }

    public activity_wish_task GetTaskInfo(int taskId)
    {
        for (int i = 0; i < datas.Count; i++)
        {
            if (datas[i].wishtask_id == taskId)
                return datas[i];
        }
        // Returns null when no row has the id.
        return null;
    }

    public string GetTaskText(int id)
    {
        string s = string.Empty;
        activity_wish_task activityWishTask = GetTaskInfo(id);
        // The key is built from the id alone, e.g. id 12 reads "wishtask_12".
        s = ConfigManager.wordStock.GetString("wishtask_" + id);
        return s;
    }
}
