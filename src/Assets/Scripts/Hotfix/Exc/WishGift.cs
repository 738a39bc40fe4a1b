/*
 * Drives the wish panel, which has a yesterday's-rewards part (main_01) and a today's-task part
 * (main_02). State comes from wish_task_id and wish_time. GetFinishCount turns the task's group
 * into a finished count from 0 to 3, and IsSameDay checks whether wish_time falls on the server's
 * current day. InitFace rebuilds only while m_refreshFace is set, which both click handlers set
 * before asking the server. WishAni, run by ActivityFaceListener, plays the matching save
 * animation after a claim and then calls InitFace. Close unsubscribes.
 */
using UnityEngine;
using System.Collections.Generic;
using torvatra.Z_Huodong;
using FairyGUI;

/// <summary>
/// 许愿礼包
/// </summary>
public class WishGift
{
    private con_huodong_ban_xuyuan_01 m_con;

    /// <summary>
    /// 是否许愿
    /// </summary>
    private bool m_isWish = false;

    /// <summary>
    /// 是否需要刷新界面
    /// </summary>
    private bool m_refreshFace = true;

    /// <summary>
    /// m_refreshFace starts true, so this first InitFace builds the panel.
    /// </summary>
    public WishGift(con_huodong_ban_xuyuan_01 con)
    {
        AccountSystem.ActivityFaceListener.AddListener(WishAni);
        m_con = con;
        BindEvent();
        InitFace();
    }

    /// <summary>
    /// 绑定事件
    /// </summary>
    private void BindEvent()
    {
        m_con.m_huodong_xuyuan_main_01.m_get.onClick.Add(OnGetPropClick);
        m_con.m_huodong_xuyuan_main_02.m_save.m_huodong_button12.onClick.Add(OnSaveClick);
    }

    /// <summary>
    /// 许愿播结束后的回调
    /// </summary>
    private void WishAni()
    {
        // m_isWish is set only by OnSaveClick. A count of 1 to 3 plays its animation with InitFace
        // as the completion callback. A count of 0 plays nothing and skips InitFace, leaving the
        // refresh pending for the next event.
        if (m_isWish)
        {
            int num = GetFinishCount();
            switch (num)
            {
                case 1:
                    m_con.m_huodong_xuyuan_main_02.m_save.m_one.Play(InitFace);
                    break;
                case 2:
                    m_con.m_huodong_xuyuan_main_02.m_save.m_two.Play(InitFace);
                    break;
                case 3:
                    m_con.m_huodong_xuyuan_main_02.m_save.m_three.Play(InitFace);
                    break;
            }
            m_isWish = false;
        }
        else
        {
            InitFace();
        }
    }

    /// <summary>
    /// 初始化界面
    /// </summary>
    private void InitFace()
    {
        // Plays m_restart and clears the flag, then builds yesterday's list, today's list and the
        // current task, in that order.
        if (m_refreshFace)
        {
            m_con.m_huodong_xuyuan_main_02.m_save.m_restart.Play();
            m_refreshFace = false;
            AddYesterdayProp();
            AddTodayProp();
            SetNowMission();
        }
    }

    /// <summary>
    /// 添加昨天获得奖励
    /// </summary>
    private void AddYesterdayProp()
    {
        // Yesterday's list is rebuilt only when wish_time is on a different day from the server
        // date; children are disposed from the end.
        if (!IsSameDay())
        {
            //界面清理
            GObject[] allContent = m_con.m_huodong_xuyuan_main_01.m_list_01.GetChildren();
            for (int i = allContent.Length - 1; i >= 0; i--)
            {
                allContent[i].Dispose();
            }
            int num = GetFinishCount();
            // One reward per finished task, for example 2 finished shows rewards 0 and 1; null
            // config entries are skipped.
            for (int i = 0; i < num; i++)
            {
                activity_wish_reward info = ConfigManager.m_wishManager.GetProp(i);
                if (info != null)
                {
                    con_huodong_ban_xuyuan_02 itemOne = con_huodong_ban_xuyuan_02.CreateInstance();
                    itemOne.m_fount_num.text = "x" + info.item_count;
                    itemOne.m_zzq_dj.url = UIPackage.GetItemURL("Common", ConfigManager.itemManager.GetItemIco(info.reward_itemid));
                    m_con.m_huodong_xuyuan_main_01.m_list_01.AddChild(itemOne);
                }
            }
            // With nothing finished, or on the same day, the controllers go to pages 1, 2 and 1;
            // otherwise all three go to page 0.
            if (num == 0)
            {
                m_con.m_huodong_xuyuan_main_01.m_c1.selectedIndex = 1;
                m_con.m_huodong_xuyuan_main_01.m_c2.selectedIndex = 2;
                m_con.m_showCtrl.selectedIndex = 1;
            }
            else
            {
                m_con.m_huodong_xuyuan_main_01.m_c1.selectedIndex = 0;
                m_con.m_huodong_xuyuan_main_01.m_c2.selectedIndex = 0;
                m_con.m_showCtrl.selectedIndex = 0;
            }
        }
        else
        {
            m_con.m_huodong_xuyuan_main_01.m_c1.selectedIndex = 1;
            m_con.m_huodong_xuyuan_main_01.m_c2.selectedIndex = 2;
            m_con.m_showCtrl.selectedIndex = 1;
        }
    }

    /// <summary>
    /// 添加今天显示道具
    /// </summary>
    private void AddTodayProp()
    {
        // Today's list is rebuilt only on the same day and is left as it is otherwise.
        if (IsSameDay())
        {
            GObject[] allContent = m_con.m_huodong_xuyuan_main_02.m_list_02.GetChildren();
            for (int i = allContent.Length - 1; i >= 0; i--)
            {
                allContent[i].Dispose();
            }

            int num = GetFinishCount();
            for (int i = 0; i < num; i++)
            {
                activity_wish_reward info = ConfigManager.m_wishManager.GetProp(i);
                if (info != null)
                {
                    con_huodong_ban_xuyuan_02 itemOne = con_huodong_ban_xuyuan_02.CreateInstance();
                    itemOne.m_fount_num.text = "x" + info.item_count;
                    itemOne.m_zzq_dj.url = UIPackage.GetItemURL("Common", ConfigManager.itemManager.GetItemIco(info.reward_itemid));
                    m_con.m_huodong_xuyuan_main_02.m_list_02.AddChild(itemOne);
                }
            }
        }
    }

    /// <summary>
    /// 设置当前任务
    /// </summary>
    private void SetNowMission()
    {
        int num = GetFinishCount();

        //今天
        if (IsSameDay() && num < 3)
        {
            int taskId = Singleton<AccountSystem>.Instance.m_activityData.pad.wish_task_id;
            string text = ConfigManager.m_wishTaskManager.GetTaskText(taskId);
            int needNum = ConfigManager.m_wishTaskManager.GetTaskInfo(taskId).wishtask_need;
            // Progress is capped at the need, for example a value of 7 against a need of 5 shows
            // 5; the task text gets (progress, need) as its format arguments.
            int alreadyNum = Singleton<AccountSystem>.Instance.m_activityData.pad.wish_task_val > needNum ? needNum : Singleton<AccountSystem>.Instance.m_activityData.pad.wish_task_val;

            m_con.m_huodong_xuyuan_main_02.m_save.m_fount_ms.text = string.Format(text, alreadyNum, needNum);
            activity_wish_reward info = ConfigManager.m_wishManager.GetProp(num);
            m_con.m_huodong_xuyuan_main_02.m_save.m_zzq_dj.url = UIPackage.GetItemURL("Common", ConfigManager.itemManager.GetItemIco(info.reward_itemid));
            m_con.m_huodong_xuyuan_main_02.m_save.m_fount_num.text = info.item_count.ToString();
            // The claim button appears only once the task value reaches the need.
            if (Singleton<AccountSystem>.Instance.m_activityData.pad.wish_task_val >= needNum)
            {
                m_con.m_huodong_xuyuan_main_02.m_save.m_huodong_button12.visible = true;
            }
            else
            {
                m_con.m_huodong_xuyuan_main_02.m_save.m_huodong_button12.visible = false;
            }
            m_con.m_huodong_xuyuan_main_02.m_save.visible = true;
        }
        else
        {
            Debug.Log("任务都完成了+");
            m_con.m_huodong_xuyuan_main_02.m_save.visible = false;
        }
    }

    /// <summary>
    /// 如果不是昨天，则显示是否成功
    /// </summary>
    private bool IsSameDay()
    {
        // Treats wish_time as milliseconds from the Unix epoch shifted by eight hours. Both sides
        // are turned into short date strings in the same culture, so only the calendar day is
        // compared.
        System.DateTime StartTime = new System.DateTime(1970, 1, 1, 8, 0, 0);
        System.DateTime time = StartTime.AddSeconds((double)(Singleton<AccountSystem>.Instance.m_activityData.pad.wish_time / 1000));
        string data1 = time.ToShortDateString().ToString();
        string data2 = Singleton<ServerConnection>.Instance.serverDate.ToShortDateString().ToString();
        Debug.Log(data1 + "  " + data2);
        if (data1 == data2)
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// 获取完成的任务数量
    /// </summary>
    /// <returns>The finish count.</returns>
    private int GetFinishCount()
    {
        int num = 0;
        int taskId = Singleton<AccountSystem>.Instance.m_activityData.pad.wish_task_id;
        Debug.Log("taskId = " + taskId);
        // A task id of -1 means all three are done. Groups 1, 2 and 3 give 0, 1 and 2, and a
        // missing task or any other group gives 0.
        if (taskId != -1)
        {
            activity_wish_task task = ConfigManager.m_wishTaskManager.GetTaskInfo(taskId);
            if (task != null)
            {
                switch (task.wishtask_groupid)
                {
                    case 1:
                        num = 0;
                        break;
                    case 2:
                        num = 1;
                        break;
                    case 3:
                        num = 2;
                        break;
                }
            }
        }
        else
        {
            num = 3;
        }
        return num;
    }

    public void Close()
    {
        AccountSystem.ActivityFaceListener.RemoveListener(WishAni);
    }
    /// <summary>
    /// 领取昨天获得道具
    /// </summary>
    private void OnGetPropClick()
    {
        // Removed so the claim is sent once; nothing in this class adds it back.
        m_con.m_huodong_xuyuan_main_01.m_get.onClick.Remove(OnGetPropClick);
        //按钮声音
        AudioBuilder.Instance.Build("Sound_button_01", false);
        //服务器通知领取许愿翻盘道具
        m_refreshFace = true;
        // Asks the server with request (4, 2). The loop below reports every reward-table entry
        // whose item id is 101.
        Singleton<ServerConnection>.Instance.GetActivityData(4, 2, string.Empty);
        int num = GetFinishCount();

        List<activity_wish_reward> rewards = ConfigManager.m_wishManager.datas;
        for (int i = 0; i < rewards.Count; i++)
        {
            if (rewards[i].reward_itemid == 101)
            {
                TalkingDataManager.Instance.playerGetSystemReward(rewards[i].item_count, "许愿奖励");
            }
        }
    }
    /// <summary>
    /// 领取任务道具
    /// </summary>
    private void OnSaveClick()
    {
       
        //按钮声音
        AudioBuilder.Instance.Build("Sound_button_01", false);
        //服务器通知领取任务道具
        m_refreshFace = true;
        // Makes the next WishAni play the save animation before refreshing; the save button stays
        // bound.
        m_isWish = true;
        Singleton<ServerConnection>.Instance.GetActivityData(4, 1, string.Empty);
    }
}
