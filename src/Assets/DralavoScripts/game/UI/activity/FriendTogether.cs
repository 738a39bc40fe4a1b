/*
 * Runs the invite-friends page. The constructor lists the rewards for entering another player's
 * code. Each activity-face event rebuilds the shared-reward rows, shows the player's own code, and
 * switches the entry box on whether a code has been used. Entering a valid code sends it to the
 * server and sets m_isFriend, so the next face event reports its 101 rewards to TalkingData once.
 */
using torvatra;
using torvatra.Z_Huodong;
using UnityEngine;
using System.Collections.Generic;
using FairyGUI;
/// <summary>
/// 邀请好友活动
/// </summary>
public class FriendTogether
{
    private con_huodong_ban_yqhl_00 m_con;
    /// <summary>
    /// 是否填写了邀请码
    /// </summary>
    private bool m_isFriend;

    /// <summary>
    /// 构造函数 初始化活动
    /// </summary>
    /// <param name="con"></param>
    public FriendTogether(con_huodong_ban_yqhl_00 con)
    {
        m_con = con;
        // SetFaceInfo is added before AddDiamond, so on each event the page is rebuilt before the
        // report runs.
        AccountSystem.ActivityFaceListener.AddListener(SetFaceInfo, true);
        AccountSystem.ActivityFaceListener.AddListener(AddDiamond, true);
        m_con.m_huodong_ban_yqhl_04.m_huodong_button11.onClick.Add(OnGetPropClick);
        List<invited_share> list = ConfigManager.m_shareRewardManager.GetShareCodeReward();
        for (int i = 0; i < list.Count; i++)
        {
            // reward_itemid and item_count are parallel ';' lists. Each pair becomes one icon with
            // an "x" count.
            string[] id = list[i].reward_itemid.Split(';');
            string[] count = list[i].item_count.Split(';');
            for (int j = 0; j < id.Length; j++)
            {
                var item = torvatra.Z_Huodong.con_huodong_ban_yqhl_03.CreateInstance();
                item.m_fount_num.text = "x" + count[j];
                item.m_zzq_dj.url = UIPackage.GetItemURL("Common",ConfigManager.itemManager.GetItemIco(int.Parse(id[j])));
                m_con.m_list_02.AddChild(item);
            }
        }
    }

    /// <summary>
    /// 初始化界面
    /// </summary>
    void SetFaceInfo()
    {
        // Returns early until the activity data has arrived.
        if (Singleton<AccountSystem>.Instance.m_activityData.pad == null)
        {
            return;
        }
        var children = m_con.m_list_01.GetChildren();
        // Rows are disposed from the end, so the remaining indices stay valid while children are
        // removed.
        for (int i = children.Length - 1; i >= 0; i--)
        {
            children[i].Dispose();
        }
        m_con.m_fount_yqm.text = Singleton<AccountSystem>.Instance.m_activityData.pad.icd.code;
        List<invited_share> list = ConfigManager.m_shareRewardManager.GetShareReward();
        InviteCodeData codeData = Singleton<AccountSystem>.Instance.m_activityData.pad.icd;
        // Rows are rotated: entries after GetGiftNum(giftcount) come first, then entries 0 through
        // that index. For example, 5 entries with GetGiftNum 1 give the order 2, 3, 4, 0, 1. Each
        // row keeps its original index.
        for (int i = ConfigManager.m_shareRewardManager.GetGiftNum(codeData.giftcount) + 1; i < list.Count; i++)
        {
            ItemSharePropExt item = UIPackage.CreateObject("Z_Huodong", "huodong_ban_yqhl_01") as ItemSharePropExt;
            item.SetItemInfo(list[i], i);
            m_con.m_list_01.AddChild(item);
        }
        for (int i = 0; i <= ConfigManager.m_shareRewardManager.GetGiftNum(codeData.giftcount); i++)
        {
            ItemSharePropExt item = UIPackage.CreateObject("Z_Huodong", "huodong_ban_yqhl_01") as ItemSharePropExt;
            item.SetItemInfo(list[i], i);
            m_con.m_list_01.AddChild(item);
        }
        // Page 0 shows the code input while invite_use_record is empty, and page 1 once a code has
        // been used.
        if (Singleton<AccountSystem>.Instance.m_activityData.pad.invite_use_record == string.Empty)
        {
            m_con.m_huodong_ban_yqhl_04.m_c1.selectedIndex = 0;
        }
        else
        {
            m_con.m_huodong_ban_yqhl_04.m_c1.selectedIndex = 1;
        }
    }

    /// <summary>
    /// 销毁
    /// </summary>
    public void Close()
    {
        AccountSystem.ActivityFaceListener.RemoveListener(SetFaceInfo);
        AccountSystem.ActivityFaceListener.RemoveListener(AddDiamond);
    }

    /// <summary>
    /// 如果是填写的邀请码则添加钻石统计
    /// </summary>
    void AddDiamond()
    {
        // Reports only once per submitted code, because the flag is cleared before reporting.
        if (m_isFriend)
        {
            m_isFriend = false;
            List<invited_share> list = ConfigManager.m_shareRewardManager.GetShareCodeReward();
            for (int i = 0; i < list.Count; i++)
            {
                string[] id = list[i].reward_itemid.Split(';');
                for (int j = 0; j < id.Length; j++)
                {
                    if (id[j] == "101")
                    {
                        string[] count = list[i].item_count.Split(';');
                        TalkingDataManager.Instance.playerGetSystemReward(double.Parse(count[j]), "填写邀请码礼物");
                    }
                }
            }
        }
    }

    /// <summary>
    /// 领取邀请码回调
    /// </summary>
    void OnGetPropClick()
    {
        AudioBuilder.Instance.Build("Sound_button_01");

        string str = m_con.m_huodong_ban_yqhl_04.m_fount_num.text;
        m_isFriend = false;
        // A code must be exactly 8 characters long and differ from the player's own code.
        // Otherwise tip_73 is flashed and nothing is sent.
        if (str.Length != 8)
        {
            // 弹出非法的提示
            PromptManager.Instance.AddPromptWordID_Flash("tip_73");
        }
        else
        {
            if (str != Singleton<AccountSystem>.Instance.m_activityData.pad.icd.code)
            {
                // Request type 6 carries the typed code, and m_isFriend is set only after the
                // request is sent.
                Singleton<ServerConnection>.Instance.SendActivityData(6, 0, m_con.m_huodong_ban_yqhl_04.m_fount_num.text);
                m_isFriend = true;

            }
            else
            {
                // 弹出非法的提示
                PromptManager.Instance.AddPromptWordID_Flash("tip_73");
            }
        }
    }
}
