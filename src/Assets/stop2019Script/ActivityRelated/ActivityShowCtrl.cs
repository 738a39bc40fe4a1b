/*
 * Decides which gift popup to open: ShowPanel tries the first-purchase gift, and ShowSuper runs
 * either when that popup closes or when the first gift is not eligible. Each popup needs a level
 * from config, a zero purchase counter, and a stored dismissal day earlier than the current server
 * day. The two flags let each popup open at most once per singleton.
 */
using UnityEngine;

public class ActivityShowCtrl : Singleton<ActivityShowCtrl>
{
    private bool m_showFirst;
    private bool m_showSuper;

    public void ShowPanel()
    {
        ShowFirstGift();
    }

    public void ShowFirstGift()
    {
        int firstPayCount = AccountSystem.Instance.m_activityData.pad.first_pay_count;
        long firstTime = PlayerInfoSaveData.Instance.FirstTime;
        long serverTime = ServerConnection.Instance.serverTime / 1000;

        // Both times are divided by 86400 into whole-day numbers. A stored 90,000 s is day 1 and a
        // server time of 180,000 s is day 2, so 1 < 2 allows the popup.
        if (AccountSystem.Instance.lv >= ConfigManager.m_setManager.GetSetInfo().first_gift_level && 
            firstPayCount == 0 && firstTime / 86400 < serverTime / 86400)
        {
            if (!m_showFirst)
            {
                m_showFirst = true;
                ViewGift firstGift = BasePanelManager.CreatePanel<ViewGift>("ViewGift", true);
                //设置属性
                firstGift.SetPanelInfo(GiftType.first);
                // ShowSuper waits for this close callback. If the gift is eligible but m_showFirst
                // is already set, neither popup opens.
                firstGift.SetCloseCallBack(new ViewGift.CloseCallBack(ShowSuper));
            }
        }
        else
        {
            ShowSuper();
        }
    }

    public void ShowSuper()
    {
        int superValue = AccountSystem.Instance.m_activityData.pad.gift_box;
        long superValueTime = PlayerInfoSaveData.Instance.SuperValueTime;
        long serverTime = ServerConnection.Instance.serverTime / 1000;

        if (AccountSystem.Instance.lv >= ConfigManager.m_setManager.GetSetInfo().gift_packs_level && superValue == 0 &&
            superValueTime / 86400 < serverTime / 86400)
        {
            if (!m_showSuper)
            {
                m_showSuper = true;
                ViewGift superValueGift = BasePanelManager.CreatePanel<ViewGift>("ViewGift", true);
                //设置属性
                superValueGift.SetPanelInfo(GiftType.superValueGift);
            }
        }
    }
}
