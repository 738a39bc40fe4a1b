/*
 * A tab button for one activity in the activity panel. SetItemInfo records the activity id,
 * decides whether the tab is usable, sets its marker state and caption, keeps the page controller
 * and hooks the click. A click or SetFirst then switches that controller to the page mapped from
 * the id, runs any registered callbacks and marks the button as chosen. GetCtrlIndex maps ids 1 to
 * 7 onto pages 0 to 6. PageInfo reports back whether setup succeeded and which page the tab maps
 * to.
 */
using UnityEngine;
using System.Collections.Generic;
using FairyGUI;
using torvatra.Z_Huodong;

public class ItemActivityExt : con_huodong_button00
{
    /// <summary>
    /// Read by GetCtrlIndex, so SetItemInfo assigns it before building the PageInfo that needs the
    /// page index.
    /// </summary>
    private int m_activityId;

    private Controller m_mainFaceCtrl;
    /// <summary>
    /// Multicast delegate: each SetClickCallBack call appends, so adding the same method twice runs
    /// it twice per click.
    /// </summary>
    private GameDelegate.VoidCallBack m_clickCallBack = null;


    /// <summary>
    /// 设置点击回调
    /// </summary>
    public void SetClickCallBack(GameDelegate.VoidCallBack call)
    {
        m_clickCallBack += call;
    }

    public override void ConstructFromXML(FairyGUI.Utils.XML xml)
    {
        base.ConstructFromXML(xml);

    }

    /// <summary>
    /// 设置活动按钮信息
    /// </summary>
    public PageInfo SetItemInfo(activity_effective info, Controller ctrl)
    {
        m_activityId = info.activityid;
        // Starts unsuccessful and is only marked successful once all early returns are passed, so
        // callers can skip tabs that were not set up.
        PageInfo pageInfo = new PageInfo(false, GetCtrlIndex());
        // A scene of 0 returns at once, with no caption, no controller and no click binding.
        if (info.scene == 0)
        {
            return pageInfo;
        }

        switch (info.activityid)
        {
            case 1:
                // A first_pay_count of -1 stops setup for the first-pay tab.
                if (Singleton<AccountSystem>.Instance.m_activityData.pad.first_pay_count == -1)
                    return pageInfo;
                // m_c2 goes to page 1 when the matching ActivityShowRed check is true, else page
                // 0; ids 2 and 7 leave m_c2 untouched.
                m_c2.selectedIndex = ActivityShowRed.ShowFirstPayRed() ? 1 : 0;
                break;
            case 2:
                // Any gift_box value above zero stops setup for tab 2.
                if (Singleton<AccountSystem>.Instance.m_activityData.pad.gift_box > 0)
                    return pageInfo;
                break;
            case 3:
                m_c2.selectedIndex = ActivityShowRed.ShowSighRed() ? 1 : 0;
                break;
            case 4:
                m_c2.selectedIndex = ActivityShowRed.ShowWishRed() ? 1 : 0;
                break;
            case 5:
                m_c2.selectedIndex = ActivityShowRed.ShowRouletteRed() ? 1 : 0;
                break;
            case 6:
                m_c2.selectedIndex = ActivityShowRed.ShowFriendRed() ? 1 : 0;
                break;
        }

        pageInfo.m_success = true;
        // Ids outside 1 to 7 get no caption and keep whatever text the component already had.
        switch (info.activityid)
        {
            case 1:
                Text = ConfigManager.wordStock.GetString("button_20");
                break;
            case 2:
                Text = ConfigManager.wordStock.GetString("button_21");
                break;
            case 3:
                int month = Singleton<ServerConnection>.Instance.serverDate.Month;
                // The server date's month number, for example 3 in March, is the single argument
                // passed into the configured format string.
                Text = string.Format(ConfigManager.wordStock.GetString("button_22"), month);
                break;
            case 4:
                Text = ConfigManager.wordStock.GetString("button_23");
                break;
            case 5:
                Text = ConfigManager.wordStock.GetString("button_24");
                break;
            case 6:
                Text = ConfigManager.wordStock.GetString("button_25");
                break;
            case 7:
                Text = ConfigManager.wordStock.GetString("button_26");
                break;
           
        }

        // The controller is only stored on the success path, so SetFirst and the click handler
        // need a successful SetItemInfo first.
        m_mainFaceCtrl = ctrl;
        BindEvent();
        return pageInfo;
    }

    /// <summary>
    /// The setter writes both text fields so they always match; the getter reads only the first
    /// one.
    /// </summary>
    private string Text
    {
        get
        {
            return m_font_01.text;
        }
        set
        {
            m_font_01.text = value;
            m_font_02.text = value;
        }
    }

    /// <summary>
    /// 设置成第一个显示
    /// </summary>
    public void SetFirst()
    {
        // Order matters: switch the page, let callbacks react (for example clear other tabs), then
        // mark this button as chosen.
        m_mainFaceCtrl.selectedIndex = GetCtrlIndex();
        if (m_clickCallBack != null)
        {
            m_clickCallBack();
        }
        SetBtnIsChoose(true);
    }
    /// <summary>
    /// 按钮点击事件
    /// </summary>
    private void OnItemClick()
    {
        //播放音效
        AudioBuilder.Instance.Build("Sound_button_01", false);

        // Same steps as SetFirst, with a button sound played first.
        m_mainFaceCtrl.selectedIndex = GetCtrlIndex();
        if (m_clickCallBack != null)
        {
            m_clickCallBack();
        }
        SetBtnIsChoose(true);
    }

    /// <summary>
    /// 获取当前大页面控制器
    /// </summary>
    private int GetCtrlIndex()
    {
        // Example: activity 4 gives page 3. An unknown id falls through and gives 0, the same page
        // as activity 1.
        int index = 0;
        switch (m_activityId)
        {
            case 1:
                index = 0;
                break;
            case 2:
                index = 1;
                break;
            case 3:
                index = 2;
                break;
            case 4:
                index = 3;
                break;
            case 5:
                index = 4;
                break;
            case 6:
                index = 5;
                break;
            case 7:
                index = 6;
                break;
        }
        return index;
    }

    public void SetBtnIsChoose(bool choose)
    {
        // Controller m_c1 page 1 shows the chosen look and page 0 the normal look; other tabs are
        // not cleared here.
        m_c1.selectedIndex = choose ? 1 : 0;
    }

    public void BindEvent()
    {
        this.onClick.Add(OnItemClick);
    }

    public void RemoveEvent()
    {
        // Detaches the same handler BindEvent added.
        this.onClick.Remove(OnItemClick);
    }
}

/// <summary>
/// Result of ActivityItemExt.SetItemInfo: whether the tab was set up, and the page index it maps
/// to.
/// </summary>
public class PageInfo
{
    public bool m_success = false;
    public int m_selectIndex = 0;
    public PageInfo(bool success, int selectIndex)
    {
        m_success = success;
        m_selectIndex = selectIndex;
    }

}
