/*
 * Shows one of two gift offers. SetPanelInfo selects the controller page, fills reward counts from
 * config, binds that page's buttons and plays its open transition. ClosePanel closes the panel and
 * then runs the callbacks added through SetCloseCallBack, which is how ActivityShowCtrl opens the
 * second offer after the first. The today toggle writes a timestamp into PlayerInfoSaveData, and
 * ActivityShowCtrl compares it by day.
 */
using System;
using System.Collections.Generic;
using FairyGUI;
using torvatra.Z_Libao;

public enum GiftType
{
    first,
    superValueGift,
}

public class ViewGift : BasePanelManager
{
    private con_libao_main m_gift;
    private GiftType m_type;
    private CloseCallBack m_closeCallBack;

    protected override PackageDat package
    {
        get
        {
            return new PackageDat("Z_Libao" , "libao_main", "UI/Z_Libao");
        }
    }

    public delegate void CloseCallBack();
    public void SetCloseCallBack(CloseCallBack call)
    {
        // Callbacks accumulate with +=, so registering twice runs the callback twice.
        m_closeCallBack += call;
    }

    protected override void ViewInit()
    {
        // SetPanelInfo reads m_gift, so it depends on this having run.
        m_gift = m_mainUI as con_libao_main;
    }

    public void SetPanelInfo(GiftType type)
    {
        m_type = type;
        // Page 0 holds the first-purchase layout and page 1 the super-value layout. m_type also
        // chooses the close transition later.
        switch (type)
        {
            case GiftType.first:
                m_gift.m_c1.selectedIndex = 0;
                InitFirst();
                BindEventFirst();
                //开始显示动画
                m_gift.m_libao_main_01.m_OpenPanel.Play();
                break;
            case GiftType.superValueGift:
                m_gift.m_c1.selectedIndex = 1;
                InitSuperValue();
                BindEventSuper();
                //开始显示动画
                m_gift.m_libao_main_02.m_OpenPanel.Play();
                break;
        }
    }

    /// <summary>
    /// 初始化首发
    /// </summary>
    private void InitFirst()
    {
        List<FirstGiftPropInfo> first = ConfigManager.m_firstGift.GetPropInfo();
        for (int i = 0; i < first.Count; i++)
        {
            // Only ids 101 and 102 have labels here; other config entries are skipped.
            switch (first[i].m_id)
            {
                case 101:
                    m_gift.m_libao_main_01.m_font_03.text = "x" + first[i].m_count;
                    break;
                case 102:
                    m_gift.m_libao_main_01.m_font_01.text = "x" + first[i].m_count;
                    break;
            }
        }
    }
    /// <summary>
    /// 初始化超级值大礼包
    /// </summary>
    private void InitSuperValue()
    {
        shop superGift = ConfigManager.shopManager.GetSuperValueGiftInfo();

        // Item ids and counts are parallel semicolon lists. "101;102" with "5;10" sets font_03 to
        // "x5" and font_01 to "x10". int.Parse throws on a non-numeric id.
        string[] needStr = superGift.goods_itemid.Split(';');
        string[] numStr = superGift.goods_num.Split(';');

        m_gift.m_libao_main_02.m_font_06.text = (superGift.goods_price * 5).ToString();
        m_gift.m_libao_main_02.m_font_06.text = superGift.goods_price.ToString();

        for (int i = 0; i < needStr.Length; i++)
        {
            switch (int.Parse(needStr[i]))
            {
                case 101:
                    m_gift.m_libao_main_02.m_font_03.text = "x" + numStr[i];
                    break;
                case 102:
                    m_gift.m_libao_main_02.m_font_01.text = "x" + numStr[i];
                    break;
            }
        }
    }

    public override void PlayClosePanelAni(PlayCompleteCallback playCompleteCallback, int type = 0)
    {
        // Any type other than first uses the second page's close transition.
        Transition transition = m_type == GiftType.first ? m_gift.m_libao_main_01.m_ClosePanel : m_gift.m_libao_main_02.m_ClosePanel;
        if (playCompleteCallback == null)
        {
            // Without a callback, the transition just closes the panel. A supplied callback
            // replaces that step, so it must close the panel itself, as ClosePanel does.
            transition.Play(1, 0, delegate { OnClosePanel(); });
        }
        else
        {
            transition.Play(1, 0, playCompleteCallback);
        }
    }

    private void BindEventFirst()
    {
        m_gift.m_libao_main_01.m_libao_close.onClick.Add(OnCloseClick);
        m_gift.m_libao_main_01.m_libao_button_01.onClick.Add(OnShopClick);
        m_gift.m_libao_main_01.m_libao_tanchu.onClick.Add(OnTodayOutClick);
    }

    private void BindEventSuper()
    {
        m_gift.m_libao_main_02.m_libao_close.onClick.Add(OnCloseClick);
        m_gift.m_libao_main_02.m_libao_tanchu.onClick.Add(OnTodayOutClick);
        m_gift.m_libao_main_02.m_libao_button_02.onClick.Add(OnBuyNowClick);
    }

    private void ClosePanel()
    {
        OnClosePanel();
        // The callback runs after OnClosePanel, so ActivityShowCtrl's ShowSuper opens its popup
        // after this one has been closed.
        if (m_closeCallBack != null)
        {
            m_closeCallBack();
        }
    }

    /// <summary>
    /// 关闭按钮
    /// </summary>
    private void OnCloseClick()
    {
        AudioBuilder.Instance.Build("Sound_button_02", false);
        // Saves before closing so a toggled today choice persists.
        GameDataManager.Instance.Save();
        PlayClosePanelAni(ClosePanel);
    }

    /// <summary>
    /// 去商店按钮
    /// </summary>
    private void OnShopClick()
    {
        AudioBuilder.Instance.Build("Sound_button_01", false);
        ViewShop shop = CreatePanel<ViewShop>("UIshop" , true);
        shop.Init(ShopType.diamondShop);
        // ShopCall closes this popup when the shop closes, but only if the first purchase counter
        // has become nonzero.
        shop.SetCloseCallBack(ShopCall);
    }

    private void ShopCall()
    {
        if (AccountSystem.Instance.m_activityData.pad.first_pay_count != 0)
        {
            ClosePanel();
        }
    }

    /// <summary>
    /// 今日不在弹出
    /// </summary>
    private void OnTodayOutClick()
    {
        AudioBuilder.Instance.Build("Sound_button_01", false);
        if (m_type == GiftType.first)
        {
            // Toggling from 0 records the server time, so ActivityShowCtrl's day check fails for
            // the rest of that day. Toggling back stores 10, which the getter turns into 0 seconds
            // (day 0), so the popup is eligible again.
            int k = m_gift.m_libao_main_01.m_libao_tanchu.m_c1.selectedIndex;
            m_gift.m_libao_main_01.m_libao_tanchu.m_c1.selectedIndex = k == 0 ? 1 : 0;
            if (k == 0)
            {
                PlayerInfoSaveData.Instance.FirstTime = ServerConnection.Instance.serverTime;
            }
            else
            {
                PlayerInfoSaveData.Instance.FirstTime = 10;
            }
        }
        else
        {
            int k = m_gift.m_libao_main_02.m_libao_tanchu.m_c1.selectedIndex;
            m_gift.m_libao_main_02.m_libao_tanchu.m_c1.selectedIndex = k == 0 ? 1 : 0;
            if (k == 0)
            {
                PlayerInfoSaveData.Instance.SuperValueTime = ServerConnection.Instance.serverTime;
            }
            else
            {
                PlayerInfoSaveData.Instance.SuperValueTime = 10;
            }
        }
    }

    /// <summary>
    /// 立即购买
    /// </summary>
    private void OnBuyNowClick()
    {
        AudioBuilder.Instance.Build("Sound_button_01", false);
        // Calls the result handler directly with success.
        SDKCallBack(true);
    }

    //后台返回消息
    private void SDKCallBack(bool success)
    {
        if (success)
        {
            // Closes through OnClosePanel, so callbacks from SetCloseCallBack do not run on this
            // path. It then asks the server for activity data.
            OnClosePanel();
            ServerConnection.Instance.SendActivityData((int)ActivityEventType.GetActivity, 0,string .Empty);
        }
    }
}
