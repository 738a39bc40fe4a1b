/*
 * Runs the big roulette activity. It fills twelve prize slots from config, shows a countdown to
 * the next spin, and on the turn button sends a spin request to the server. When the activity
 * event following that request arrives, it records the rewarded group, the count and a slow-down
 * slot, then raises its callback. From then on ActivityPanel.Update reads and writes its public
 * fields each frame and calls RefreshFace to move the highlight, while the panel's once-per-second
 * UpdataTime call ticks the countdown.
 */
using torvatra;
using System.Collections.Generic;
using UnityEngine;
using FairyGUI;

/// <summary>
/// 大转盘
/// </summary>
public class BigRoulette
{
    /// <summary>
    /// 大转盘界面
    /// </summary>
    private torvatra.Z_Huodong.con_huodong_ban_dzp_00 m_con;
    /// <summary>
    /// 开始转动时的回调
    /// </summary>
    private GameDelegate.VoidCallBack m_callBack;
    /// <summary>
    /// 剩余等待时间
    /// </summary>
    private long m_time;
    /// <summary>
    /// 当前高亮的物品index
    /// </summary>
    private int m_index;

    /// <summary>
    /// 是否在转
    /// </summary>
    public bool m_rouletting;
    /// <summary>
    /// Seconds of fast spinning before Update may switch to the slow phase.
    /// </summary>
    [HideInInspector]
    public float m_rouletteTime = 2;
    /// <summary>
    /// 所以的奖励物品
    /// </summary>
    private List<ItemRouletteExt> m_allItem = new List<ItemRouletteExt>();
    /// <summary>
    /// 物品id
    /// </summary>
    public int m_itemGroupId;
    /// <summary>
    /// 物品数量
    /// </summary>
    public int m_count;
    /// <summary>
    /// 减速的物品groupId
    /// </summary>
    public int m_slowGroupId;

    /// <summary>
    /// 延迟时间
    /// </summary>
    public int m_deleyTime;
    /// <summary>
    /// 延迟时间
    /// </summary>
    public int m_isDeleyTime;
    /// <summary>
    /// Seconds spent in the current spin. ActivityPanel.Update adds Time.deltaTime to it and resets
    /// it when the wheel stops.
    /// </summary>
    public float m_rouletteKeepTime;
    /// <summary>
    /// 减速状态
    /// </summary>
    public bool m_isSlow;
    /// <summary>
    /// 是否在等待获取物品
    /// </summary>
    private bool m_isGetProp;


    /// <summary>
    /// 构造函数 初始化大转盘
    /// </summary>
    /// <param name="con">大转盘界面</param>
    public BigRoulette(torvatra.Z_Huodong.con_huodong_ban_dzp_00 con, GameDelegate.VoidCallBack call)
    {
        // Registered for every activity response. TurnRoulette uses m_isGetProp to act only on the
        // one that follows a spin request.
        AccountSystem.ActivityFunctionListener.AddListener(TurnRoulette);
        m_con = con;
        m_callBack += call;
        InitFaceInfo();
        InitItemList();
        BindEvent();
        // Config row i fills slot i, so the first table must not have more rows than the twelve
        // slots. A row with no matching second-table entry leaves its slot unset.
        List<activity_roulette_1> list = ConfigManager.m_roiletteOneManager.datas;
        for (int i = 0; i < list.Count; i++)
        {
            activity_roulette_2 info = ConfigManager.m_roiletteTwoManager.GetItemInfoUseGroup(list[i].roulette_group_id);
            if (info != null)
            {
                m_allItem[i].SetItemInfo(info.roulette_group_id, info.item_count, list[i].pic);
            }
        }
    }

    // 初始设置所有物品列表
    private void InitItemList()
    {
        // The order of slots here is the order the highlight travels in RefreshFace.
        m_allItem.Add(m_con.m_huodong_dzp_01 as ItemRouletteExt);
        m_allItem.Add(m_con.m_huodong_dzp_02 as ItemRouletteExt);
        m_allItem.Add(m_con.m_huodong_dzp_03 as ItemRouletteExt);
        m_allItem.Add(m_con.m_huodong_dzp_04 as ItemRouletteExt);
        m_allItem.Add(m_con.m_huodong_dzp_05 as ItemRouletteExt);
        m_allItem.Add(m_con.m_huodong_dzp_06 as ItemRouletteExt);
        m_allItem.Add(m_con.m_huodong_dzp_07 as ItemRouletteExt);
        m_allItem.Add(m_con.m_huodong_dzp_08 as ItemRouletteExt);
        m_allItem.Add(m_con.m_huodong_dzp_09 as ItemRouletteExt);
        m_allItem.Add(m_con.m_huodong_dzp_10 as ItemRouletteExt);
        m_allItem.Add(m_con.m_huodong_dzp_11 as ItemRouletteExt);
        m_allItem.Add(m_con.m_huodong_dzp_12 as ItemRouletteExt);
    }

    /// <summary>
    /// 设置界面初始状态
    /// </summary>
    private void InitFaceInfo()
    {
        // Remaining seconds are the configured hours × 3600 minus elapsed milliseconds / 1000. For
        // example, 2 hours with 1,800,000 ms elapsed gives 7,200 - 1,800 = 5,400. A stored time of
        // -1 leaves the wheel ready.
        long poorTime = Singleton<ServerConnection>.Instance.serverTime;
        long rouletteTime = Singleton<AccountSystem>.Instance.m_activityData.pad.roulette_time;
        if (rouletteTime != -1)
        {
            int waitTime = (int)(ConfigManager.m_setManager.GetSetInfo().roulette_time * 3600);
            m_time = waitTime - (poorTime - rouletteTime) / 1000;
        }
        else
        {
            m_time = 0;
        }
    }

    /// <summary>
    /// 绑定事件
    /// </summary>
    private void BindEvent()
    {
        m_con.m_huodong_button13.onClick.Add(OnTurnClick);
    }

    /// <summary>
    /// 转动按钮回调
    /// </summary>
    private void OnTurnClick()
    {
        AudioBuilder.Instance.Build("Sound_button_01");
        // The handler unhooks itself, so a second tap cannot send another request while the first
        // is pending.
        m_con.m_huodong_button13.onClick.Remove(OnTurnClick);
        m_isGetProp = true;
        Singleton<ServerConnection>.Instance.SendActivityData(5, 0, string.Empty);
    }

    /// <summary>
    /// 获取物品之后转动转盘
    /// </summary>
    private void TurnRoulette()
    {
        // Only the response after OnTurnClick starts a spin; other activity events pass through
        // untouched.
        if (m_isGetProp)
        {
            if (m_callBack != null)
            {
                m_callBack();
            }
            m_isGetProp = false;
            m_rouletting = true;
            // Recomputes the countdown from the roulette_time that the response has just updated.
            InitFaceInfo();
            // rewardlist[0] is the item id and rewardlist[1] the count, the pair that Update's
            // stop test matches against.
            m_itemGroupId = ConfigManager.m_roiletteTwoManager.GetItemGroupId(Singleton<AccountSystem>.Instance.m_activityData.rewardlist[0], Singleton<AccountSystem>.Instance.m_activityData.rewardlist[1]);
            m_count = Singleton<AccountSystem>.Instance.m_activityData.rewardlist[1];
            // The slow-down slot is ten slots before the reward slot, wrapping round. For example,
            // a reward at slot 3 gives (3 - 10 + 12) % 12 = 5. Update slows once slot 5 is
            // highlighted, and the next ten steps (6 to 11, then 0 to 3) end on slot 3.
            m_slowGroupId = m_allItem[(GetItemGroupIndex(m_itemGroupId) - 10 + m_allItem.Count) % m_allItem.Count].m_propId;
        }

    }

    /// <summary>
    /// 根据物品id获取物品的list list的index
    /// </summary>
    /// <param name="groupId"></param>
    /// <returns></returns>
    private int GetItemGroupIndex(int groupId)
    {
        // Returns -1 when no slot carries the group id.
        int index = -1;
        for (int i = 0; i < m_allItem.Count; i++)
        {
            if (m_allItem[i].m_propId == groupId)
            {
                index = i;
                break;
            }
        }
        return index;
    }

    /// <summary>
    /// 更新界面数值
    /// </summary>
    /// <returns></returns>
    public long UpdataTime()
    {
        // Page 0 of m_c1 shows the countdown text and page 1 the ready state. m_time keeps falling
        // below zero, and ActivityPanel.UpdataData watches for the values -1 and -2.
        if (m_time > 0)
        {
            m_con.m_c1.selectedIndex = 0;
            m_con.m_fount_time.text = GetTime();
            m_time -= 1;
        }
        else
        {
            m_con.m_c1.selectedIndex = 1;
            m_time -= 1;
        }
        return m_time;
    }


    /// <summary>
    /// 转动转盘的自己刷新界面
    /// </summary>
    /// <returns></returns>
    public ItemRouletteExt RefreshFace()
    {
        int allCount = m_allItem.Count;
        // Returns the slot highlighted by this call, then moves m_index on, wrapping from the last
        // slot to 0. m_index is kept between spins, so each spin starts where the last one
        // stopped.
        ItemRouletteExt res = m_allItem[m_index];
        for (int i = 0; i < allCount; i++)
        {
            if (i == m_index)
            {
                m_allItem[i].m_c1.selectedIndex = 1;
                m_allItem[i].m_max.Play();
            }
            else
            {
                m_allItem[i].m_c1.selectedIndex = 0;
                m_allItem[i].m_min.Play();
            }
        }
        m_index += 1;
        if (m_index >= allCount)
        {
            m_index = 0;
        }
        return res;
    }

    /// <summary>
    /// 获取时间串
    /// </summary>
    /// <returns></returns>
    private string GetTime()
    {
        string str = string.Empty;
        // Formats m_time as HH:MM:SS with two-digit padding, e.g. 3,725 s gives 01:02:05. Hours do
        // not wrap at 24.
        long hour = m_time / 3600;
        str += hour < 10 ? "0" + hour.ToString() : hour.ToString();
        str += ":";
        long minute = (m_time - hour * 3600) / 60;
        str += minute < 10 ? "0" + minute.ToString() : minute.ToString();
        str += ":";
        long second = m_time % 60;
        str += second < 10 ? "0" + second.ToString() : second.ToString();
        return str;
    }

    /// <summary>
    /// 关闭界面
    /// </summary>
    public void Close()
    {
        // Removes the listener added in the constructor.
        AccountSystem.ActivityFunctionListener.RemoveListener(TurnRoulette);
    }
}
