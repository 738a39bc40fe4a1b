/*
 * One invite-reward tier row. SetItemInfo splits the tier's semicolon-separated reward ids and
 * counts, adds an icon for each reward to both lists, counts the players who used the invite code,
 * and picks one of three states: claimable, not yet reached or already claimed. The claim button
 * unhooks itself, sends activity request (6, 1) and reports any rewards with item id 101 to
 * analytics.
 */
using UnityEngine;
using System.Collections.Generic;
using FairyGUI;
using torvatra.Z_Huodong;

public class ItemSharePropExt : con_huodong_ban_yqhl_01
{
    /// <summary>
    /// 一个显示的道具
    /// </summary>
    private invited_share m_info;

    public override void ConstructFromXML(FairyGUI.Utils.XML xml)
    {
        base.ConstructFromXML(xml);
    }
    /// <summary>
    /// 设置显示的组信息
    /// </summary>
    public void SetItemInfo(invited_share info, int index)
    {
        m_info = info;
        // Ids and counts are paired by position, so item_count needs at least as many entries as
        // reward_itemid; int.Parse throws on a non-numeric id.
        string[] str_itemid = info.reward_itemid.Split(';');
        string[] str_itemcount = info.item_count.Split(';');
        //显示奖励
        for (int i = 0; i < str_itemid.Length; i++)
        {
            con_huodong_ban_yqhl_02 item = con_huodong_ban_yqhl_02.CreateInstance();
            item.m_fount_num.text = "x" + str_itemcount[i];
            item.m_zzq_dj.url = UIPackage.GetItemURL("Common", ConfigManager.itemManager.GetItemIco(int.Parse(str_itemid[i])));
            m_list_02.AddChild(item);

            con_huodong_ban_yqhl_03 itemOne = con_huodong_ban_yqhl_03.CreateInstance();
            itemOne.m_fount_num.text = "x" + str_itemcount[i];
            itemOne.m_zzq_dj.url = UIPackage.GetItemURL("Common", ConfigManager.itemManager.GetItemIco(int.Parse(str_itemid[i])));
            m_list_01.AddChild(itemOne);
        }

        InviteCodeData codeData = Singleton<AccountSystem>.Instance.m_activityData.pad.icd;
        int sucessCount = 0;
        // Splitting an empty string still yields one empty element, so one is taken off to get 0;
        // otherwise each comma-separated entry counts, for example "a,b,c" gives 3.
        if (codeData.useplayer == string.Empty)
        {
            sucessCount = codeData.useplayer.Split(',').Length - 1;
        }
        else
        {
            sucessCount = codeData.useplayer.Split(',').Length;
        }
        // The tier is reached once the required invite count is no more than the number of code
        // users.
        if (info.invited_share_count <= sucessCount)
        {
            // Tier indices up to the claimed-gift number count as claimed. For example, if
            // GetGiftNum returns 2, index 3 is claimable and index 2 shows as claimed.
            if (ConfigManager.m_shareRewardManager.GetGiftNum(codeData.giftcount) < index)
            {
                //可领取
                m_c1.selectedIndex = 0;
            }
            else
            {
                //已领取
                m_c1.selectedIndex = 2;
            }
        }
        else
        {
            //不可领取
            m_c1.selectedIndex = 1;
        }
        // Progress is capped at the requirement, for example 5 users against a need of 3 shows
        // "3/3", and 1 user shows "1/3".
        m_fount_num.text = sucessCount > info.invited_share_count ? (info.invited_share_count + "/" + info.invited_share_count) : (sucessCount + "/" + info.invited_share_count);

        // The handler is added on every SetItemInfo call, and OnGetClick removes it again.
        m_huodong_button11.onClick.Add(OnGetClick);
    }

    /// <summary>
    /// 领取奖励
    /// </summary>
    private void OnGetClick()
    {
        // Removed first so repeat clicks cannot resend the request; nothing in this class adds it
        // back.
        m_huodong_button11.onClick.Remove(OnGetClick);
        //服务器检测
        Singleton<ServerConnection>.Instance.SendActivityData(6, 1, string.Empty);
        //可领取,播放特效,服务器返回后进行已领取显示
        string[] str_itemid = m_info.reward_itemid.Split(';');
        string[] str_itemcount = m_info.item_count.Split(';');
        for (int i = 0; i < str_itemid.Length; i++)
        {
            // Only item id 101 is reported, using the count at the same position in the split
            // list.
            if (str_itemid[i] == "101")
            {
                TalkingDataManager.Instance.playerGetSystemReward(int.Parse(str_itemcount[i]), "领取别人输入自己的id的奖励");
            }
        }
    }
}
