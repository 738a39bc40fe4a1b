/*
 * Drives the first-recharge page. It writes the configured counts for items 101 and 102 into their
 * labels, switches the page on whether first_pay_count is positive, opens the diamond shop, and
 * sends the claim request. CanGetGift runs again when the shop closes and, through ActivityPanel,
 * on activity events.
 */
using torvatra;
using torvatra.Z_Huodong;
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 首充有礼
/// </summary>
public class FirstMoney
{
    private con_huodong_ban_sc_01 m_con;

    /// <summary>
    /// 构造函数
    /// </summary>
    /// <param name="con"></param>
    public FirstMoney(con_huodong_ban_sc_01 con)
    {
        m_con = con;
        List<FirstGiftPropInfo> list = ConfigManager.m_firstGift.GetPropInfo();
        for (int i = 0; i < list.Count; i++)
        {
            // Only ids 101 and 102 have labels; other config items are ignored.
            switch (list[i].m_id)
            {
                case 101:
                    m_con.m_font_06.text = "x" + list[i].m_count;
                    break;
                case 102:
                    m_con.m_font_04.text = "x" + list[i].m_count;
                    break;
                default:
                    break;
            }
        }
        CanGetGift();
        m_con.m_huodong_button07.onClick.Add(OnShopClick);
        m_con.m_huodong_button08.onClick.Add(OnGetClick);
    }

    /// <summary>
    /// 前往商店按钮回调
    /// </summary>
    private void OnShopClick()
    {
        AudioBuilder.Instance.Build("Sound_button_01");
        // 弹出商城界面
        ViewShop shop = BasePanelManager.CreatePanel<ViewShop>("UIshop", true);
        shop.Init(ShopType.diamondShop);
        // Refreshes the page after the shop closes, since a purchase can change first_pay_count.
        shop.SetCloseCallBack(CanGetGift);
    }

    /// <summary>
    /// 领取奖励按钮回调
    /// </summary>
    private void OnGetClick()
    {
        // Unhooked before sending, so the claim cannot be sent twice.
        m_con.m_huodong_button08.onClick.Remove(OnGetClick);
        AudioBuilder.Instance.Build("Sound_button_01");
        Singleton<ServerConnection>.Instance.SendActivityData(1, 1, string.Empty);
        // Reports the 101 amount of every first-gift row as soon as the request is sent. Ids and
        // counts are parallel ';'-separated lists.
        List<activity_first_gift> db = ConfigManager.m_firstGift.datas;
        for (int i = 0; i < db.Count; i++)
        {
            string[] id = db[i].reward_itemid.Split(';');
            string[] count = db[i].item_count.Split(';');
            for (int j = 0; j < id.Length; j++)
            {
                if (id[j] == "101")
                {
                    TalkingDataManager.Instance.playerGetSystemReward(double.Parse(count[j]), "首冲奖励");
                }
            }
        }
    }

    /// <summary>
    /// 界面初始化
    /// </summary>
    public void CanGetGift()
    {
        // Page 1 when first_pay_count is positive; page 0 otherwise, including -1.
        m_con.m_c1.selectedIndex = (Singleton<AccountSystem>.Instance.m_activityData.pad.first_pay_count > 0 ? 1 : 0);
    }
}
