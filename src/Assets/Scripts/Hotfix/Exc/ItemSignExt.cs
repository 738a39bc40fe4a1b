/*
 * One day cell of the sign-in calendar, together with the state enum it uses. SetItemInfo sorts
 * the reward id by checking the hide-item, face and role tables in that order, then picks the m_c1
 * layout, icon and star row. It returns true only for a role reward. SetStage maps a SignItemType
 * onto controller m_c3, and GetType returns the state last stored. SetIsChoose switches the
 * highlight and plays transition m_t0.
 */
using UnityEngine;
using torvatra.Z_Huodong;
using FairyGUI;

/// <summary>
/// 单个item的类型
/// </summary>
public enum SignItemType
{
    /// <summary>
    /// 未领取的状态
    /// </summary>
    NOGET,
    /// <summary>
    /// 领取的状态
    /// </summary>
    GET,
    /// <summary>
    /// 未重签
    /// </summary>
    NEEDREPAIR,

    /// <summary>
    /// 重签
    /// </summary>
    REPAIR
}

/// <summary>
/// 签到的脚本
/// </summary>
public class ItemSignExt : con_huodong_ban_qd_01
{
    /// <summary>
    /// 第几天的签到
    /// </summary>
    private int m_day;

    /// <summary>
    /// 类型
    /// </summary>
    private SignItemType m_type;

    public override void ConstructFromXML(FairyGUI.Utils.XML xml)
    {
        base.ConstructFromXML(xml);
    }

    /// <summary>
    /// 设置显示签到道具-返回一个对象是否是角色
    /// </summary>
    public bool SetItemInfo(activity_sign_in info,int num,int signDay)
    {
        // All three lookups run, but the first match in the order hide, face, role wins, so an id
        // found in several tables is shown as a hide item.
        item face = ConfigManager.itemManager.IsFaceId(info.reward_itemid);
        hide_item hide = ConfigManager.hideItemManager.IsHideId(info.reward_itemid);
        seek_list seek = ConfigManager.seek_listManager.IsRoleId(info.reward_itemid);
        bool _isSeek = false;
        if (hide != null)
        {
            m_c1.selectedIndex = 2;
            m_zzq_wp.url = UIPackage.GetItemURL("Labaji",hide.hide_id.ToString());
            // Adds one lit star per quality point, for example quality 3 adds three stars. Stars
            // are appended, so calling this again on the same cell adds more.
            for (int i = 0; i < hide.hide_quality; i++)
            {
                con_huodong_star star = con_huodong_star.CreateInstance();
                star.m_c1.selectedIndex = 1;
                m_list_star.AddChild(star);
            }
        }
        else if (face != null)
        {
            m_c1.selectedIndex = 1;
            m_zzq_bq.url = UIPackage.GetItemURL("E_Biaoqing", face.item_icon);
        }
        else if (seek != null)
        {
            m_c1.selectedIndex = 3;
            _isSeek = true;
            //头像
            m_zzq_wp.url = UIPackage.GetItemURL("Common", "item_head" + (info.reward_itemid % 10000));
            Debug.Log("item_head" + (info.reward_itemid % 10000) + "  " + info.reward_itemid);

            for (int i = 0; i < seek.seek_quality; i++)
            {
                con_huodong_star star = con_huodong_star.CreateInstance();
                star.m_c1.selectedIndex = 1;
                m_list_star.AddChild(star);
            }
        }
        else
        {
            m_c1.selectedIndex = 0;
            //设置道具图标
            m_zzq_dj.url = UIPackage.GetItemURL("Common", ConfigManager.itemManager.GetItemIco(info.reward_itemid));
        }
        // The day label counts from signDay, for example num 12 with signDay 10 shows "3".
        m_font_01.text = (num + 1 - signDay).ToString();
        m_fount_num.text = info.item_count.ToString();
        // Stores the absolute index num, not the label shown.
        m_day = num;

        return _isSeek;
    }

    /// <summary>
    /// 设置道具展示的状态
    /// </summary>
    public void SetStage(SignItemType type)
    {
        m_type = type;
        // NOGET maps to page 0, GET to 1, REPAIR to 2 and NEEDREPAIR to 4; this method never
        // selects page 3.
        switch (type)
        {
            case SignItemType.NOGET:
                m_c3.selectedIndex = 0;
                break;
            case SignItemType.GET:
                m_c3.selectedIndex = 1;
                break;
            case SignItemType.REPAIR:
                m_c3.selectedIndex = 2;
                break;
            case SignItemType.NEEDREPAIR:
                m_c3.selectedIndex = 4;
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// 呼唤类型
    /// </summary>
    public SignItemType GetType()
    {
        // Until SetStage is called this returns NOGET, the enum's default value.
        return m_type;
    }

    /// <summary>
    /// 是否选中
    /// </summary>
    public void SetIsChoose(bool choose)
    {
        // m_t0 plays whether choose is true or false.
        m_c2.selectedIndex = choose ? 1 : 0;
        m_t0.Play();
    }
}
