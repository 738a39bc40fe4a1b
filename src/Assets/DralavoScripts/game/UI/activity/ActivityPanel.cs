/*
 * Hosts the activities panel. ViewInit grabs the FairyGUI root, builds one tab button for each
 * configured activity whose scene is 1, and plays the open animation. SetMainCall then builds each
 * activity's sub-view, binds events and starts a once-per-second poll of the roulette countdown.
 * The buttons are rebuilt whenever the account system raises its activity or first-gift event, or
 * when the countdown runs out. While a roulette spin runs, Update drives the highlight frame by
 * frame through BigRoulette's public fields: the panel's buttons are unbound when a spin starts
 * and rebound when it stops.
 */
using torvatra;
using UnityEngine;
using System.Collections.Generic;
using FairyGUI;
using DG.Tweening;


public class ActivityPanel : BasePanelManager
{

    torvatra.Z_Huodong.con_huodong_main m_activity;                // 活动界面总面板
    /// <summary>
    /// Rebuilt from scratch by AddActivityBtn, which disposes each entry before clearing the list.
    /// </summary>
    List<ItemActivityExt> m_allActBtn = new List<ItemActivityExt>();               // 所有活动按钮

    FirstMoney m_first;
    SuperValue m_super;
    SignGift m_sign;
    WishGift m_wish;
    BigRoulette m_roulette;
    FriendTogether m_firend;
    ChangeGift m_gift;
    /// <summary>
    /// InitFace folds this into the roulette's spin-start callback, so it must already hold the
    /// caller's delegate when InitFace runs, as SetMainCall ensures.
    /// </summary>
    GameDelegate.VoidCallBack m_initMainView;

    public static ActivityPanel Instance { get; private set; }

    /// <summary>
    /// Must run after ViewInit, because InitFace and BindEvent read m_activity. The repeating
    /// UpdataData call starts at once, fires every second and reads m_roulette, which InitFace
    /// creates just before.
    /// </summary>
    public void SetMainCall(GameDelegate.VoidCallBack call)
    {
        m_initMainView += call;
        InitFace();
        BindEvent();
        InvokeRepeating("UpdataData", 0, 1);
    }

    /// <summary>
    /// 父类需要用组件
    /// </summary>
    protected override PackageDat package
    {
        get { return new PackageDat("Z_Huodong", "huodong_main",new string[] { "UI/Z_Huodong", "UI/Labaji", "UI/E_Biaoqing", "UI/Common" }); }
    }

    /// <summary>
    /// 是否有抽奖活动在进行
    /// </summary>
    public bool IsActivityLottery
    {
        get
        {
            // Page 4 of the content controller is the page GetCtrlIndex gives activity id 5.
            return m_activity.m_huodong_main_1.m_c1.selectedIndex == 4 ? true : false;
        }
    }

    /// <summary>
    /// 逻辑控制代码块
    /// </summary>
    protected override void ViewInit()
    {
        Instance = this;
        IsAddGaryBackground();      //添加遮罩
        m_activity = m_mainView.ui as torvatra.Z_Huodong.con_huodong_main;
        AddActivityBtn();
        PlayOpenPanelAni();
        // Both listeners added here are removed again in OnCloseClick.
        AccountSystem.ActivityFunctionListener.AddListener(AddActivityBtn);
        AccountSystem.FirstGiftListener.AddListener(AddActivityBtn);
    }

    /// <summary>
    /// UpdataTime lowers m_time by one per call, so the buttons are rebuilt on the two ticks after
    /// the countdown ends. For example, from m_time 1 the calls return 0, -1, -2, -3, and only -1
    /// and -2 trigger a rebuild.
    /// </summary>
    void UpdataData()
    {
        long time = m_roulette.UpdataTime();
        if (time == -1 || time == -2)
        {
            AddActivityBtn();
        }
    }

    /// <summary>
    /// 扩展FairyGUI 自定义UI类型
    /// </summary>
    protected override void ExtendInit()
    {
        // These registrations must come before any of these package items is created, so that
        // UIPackage.CreateObject returns the extension types that AddActivityBtn and the roulette
        // cast to.
        UIObjectFactory.SetPackageItemExtension(UIPackage.GetItemURL("Z_Huodong", "huodong_button00"), typeof(ItemActivityExt));
        UIObjectFactory.SetPackageItemExtension(UIPackage.GetItemURL("Z_Huodong", "huodong_ban_qd_01"), typeof(ItemSignExt));
        UIObjectFactory.SetPackageItemExtension(UIPackage.GetItemURL("Z_Huodong", "huodong_ban_dzp_01"), typeof(ItemRouletteExt));
        UIObjectFactory.SetPackageItemExtension(UIPackage.GetItemURL("Z_Huodong", "huodong_ban_yqhl_01"), typeof(ItemSharePropExt));


    }

    /// <summary>
    /// 添加活动按钮
    /// </summary>
    private void AddActivityBtn()
    {
        // Old buttons are disposed before new ones are made, so repeated refreshes do not pile
        // duplicates into m_list_hd.
        for (int i = 0; i < m_allActBtn.Count; i++)
        {
            m_allActBtn[i].Dispose();
        }
        m_allActBtn.Clear();
        List<activity_effective> activeList = ConfigManager.m_actListManager.GetData();
        int index = m_activity.m_huodong_main_1.m_c1.selectedIndex;
        // A first_pay_count of -1 and a positive gift_box feed the choice, below, of which page's
        // button is marked first.
        bool isFirstOpen = Singleton<AccountSystem>.Instance.m_activityData.pad.first_pay_count == -1 ? true : false;
        bool isCanGetGift = Singleton<AccountSystem>.Instance.m_activityData.pad.gift_box > 0 ? true : false;
        int sceneFirst = 0;
        // sceneFirst and sceneSuper hold the scene of activity ids 1 and 2, or 0 if absent. Only
        // entries with scene 1 get a button below.
        for (int i = 0; i < activeList.Count; i++)
        {
            if (activeList[i].activityid == 1)
            {
                sceneFirst = activeList[i].scene;
                break;
            }
        }
        int sceneSuper = 0;
        for (int i = 0; i < activeList.Count; i++)
        {
            if (activeList[i].activityid == 2)
            {
                sceneSuper = activeList[i].scene;
                break;
            }
        }
        int idx = 0;
        // idx is the first entry with scene 1. If no entry has it, idx stays 0 and activeList[0]
        // is used.
        for (int i = 0; i < activeList.Count; i++)
        {
            if (activeList[i].scene == 1)
            {
                idx = i;
                break;
            }
        }
        // On page 0 with activity 1 shown and first_pay_count -1, it moves to the first shown
        // activity's page if gift_box is positive, else to page 1. On page 1 with activity 2 shown
        // and a positive gift_box, it moves to the first shown activity (first_pay_count -1) or to
        // page 0. On page 0 otherwise, it moves to the first shown activity. Any other case keeps
        // the current page.
        if (index == 0 && sceneFirst == 1)
        {
            if (isFirstOpen)
            {
                if (isCanGetGift)
                {
                    index = GetCtrlIndex(activeList[idx].activityid);
                }
                else
                {
                    index = 1;
                }
            }
        }
        else if (index == 1 && sceneSuper == 1)
        {
            if (isCanGetGift)
            {
                if (isFirstOpen)
                {
                    index = GetCtrlIndex(activeList[idx].activityid);
                }
                else
                {
                    index = 0;
                }
            }
        }
        else if (index == 0)
        {
            index = GetCtrlIndex(activeList[idx].activityid);
        }
        // A button is kept only when SetItemInfo reports success. The button whose page equals the
        // chosen index is marked with SetFirst.
        for (int i = 0; i < activeList.Count; i++)
        {
            if (activeList[i].scene == 1)
            {
                ItemActivityExt obj = UIPackage.CreateObject("Z_Huodong", "huodong_button00") as ItemActivityExt;
                PageInfo info = obj.SetItemInfo(activeList[i], m_activity.m_huodong_main_1.m_c1);
                if (info.m_success)
                {
                    // Clicking any button first clears the chosen state of every button.
                    obj.SetClickCallBack(SetAllBtnNotChoose);
                    if (index == info.m_selectIndex && info.m_success)
                    {
                        obj.SetFirst();
                        Debug.Log(activeList[i] + "  " + m_activity.m_huodong_main_1.m_c1);
                    }
                    m_activity.m_huodong_main_1.m_list_hd.AddChild(obj);
                    m_allActBtn.Add(obj);
                }
                else
                {
                    obj.Dispose();
                }
            }
        }

    }
    /// <summary>
    /// Maps activity ids 1 to 7 onto controller pages 0 to 6. Any other id gives page 0.
    /// </summary>
    private int GetCtrlIndex(int activityId)
    {
        int index = 0;
        switch (activityId)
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




    /// <summary>
    /// 移除事件
    /// </summary>
    void RemoveEvent()
    {
        // Handed to the roulette as part of its spin-start callback, so the tab buttons and the
        // close button stay unbound while it spins. Update calls BindEvent to restore them when it
        // stops.
        for (int i = 0; i < m_allActBtn.Count; i++)
        {
            m_allActBtn[i].RemoveEvent();
        }
        m_activity.m_huodong_main_1.m_close.onClick.Remove(OnCloseClick);
    }

    /// <summary>
    /// 设置活动按钮选中状态
    /// </summary>
    void SetAllBtnNotChoose()
    {
        for (int i = 0; i < m_allActBtn.Count; i++)
        {
            m_allActBtn[i].SetBtnIsChoose(false);
        }
    }

    /// <summary>
    /// 绑定事件
    /// </summary>
    void BindEvent()
    {
        for (int i = 0; i < m_allActBtn.Count; i++)
        {
            m_allActBtn[i].BindEvent();
        }
        m_activity.m_huodong_main_1.m_close.onClick.Add(OnCloseClick);
    }

    /// <summary>
    /// 关闭按钮回调
    /// </summary>
    void OnCloseClick()
    {
        AudioBuilder.Instance.Build("Sound_button_02");
        // The listeners from ViewInit are removed before the close animation, so no button rebuild
        // runs while the panel is closing.
        AccountSystem.ActivityFunctionListener.RemoveListener(AddActivityBtn);
        AccountSystem.FirstGiftListener.RemoveListener(AddActivityBtn);
        PlayClosePanelAni(ClosePanel);
    }


    #region 初始化各个界面元素

    /// <summary>
    /// 初始化界面
    /// </summary>
    void InitFace()
    {
        // 初始化首充活动
        m_first = new FirstMoney(m_activity.m_huodong_main_1.m_huodong_ban_sc_01);
        // Updates the first-recharge page each time an activity response arrives.
        AccountSystem.ActivityFunctionListener.AddListener(m_first.CanGetGift,true);

        // 初始化超值优惠活动
        m_super = new SuperValue(m_activity.m_huodong_main_1.m_huodong_ban_lb_01);

        // 初始化签到活动
        m_sign = new SignGift(m_activity.m_huodong_main_1.m_huodong_ban_01);

        // 初始化许愿活动
        m_wish = new WishGift(m_activity.m_huodong_main_1.m_huodong_ban_xuyuan_01);

        // 初始化大转盘活动
        m_roulette = new BigRoulette(m_activity.m_huodong_main_1.m_huodong_ban_dzp_00, new GameDelegate.VoidCallBack(RemoveEvent) + m_initMainView);

        // 初始化邀请好友活动
        m_firend = new FriendTogether(m_activity.m_huodong_main_1.m_huodong_ban_yqhl_00);

        // 初始化兑换码活动
        m_gift = new ChangeGift(m_activity.m_huodong_main_1.m_changeGift);
    }

    /// <summary>
    /// 关闭界面回调
    /// </summary>
    void ClosePanel()
    {
        // The sub-views drop their account-system listeners before OnClosePanel closes the panel
        // itself.
        m_sign.Close();
        m_wish.Close();
        m_roulette.Close();
        m_firend.Close();
        m_gift.Close();
        OnClosePanel();
    }
    #endregion



    /// <summary>
    /// Fast phase: while m_isSlow is false, the highlight moves one slot every frame. Once more
    /// than m_rouletteTime seconds have passed (2 by default) and the highlighted slot is
    /// m_slowGroupId, the slow phase begins.
    /// </summary>
    void Update()
    {
        if (m_roulette.m_rouletting)
        {
            m_roulette.m_rouletteKeepTime += Time.deltaTime;
            // Slow phase: m_isDeleyTime counts frames, and the highlight moves once the count
            // reaches m_deleyTime, which then grows by 2. The waits therefore run 0, 2, 4, 6 and
            // so on frames, and the wheel slows down.
            if (m_roulette.m_isSlow)
            {
                if (m_roulette.m_isDeleyTime >= m_roulette.m_deleyTime)
                {
                    m_roulette.m_isDeleyTime = 0;
                    m_roulette.m_deleyTime += 2;
                    AudioBuilder.Instance.Build("Sound_ui_24");
                    ItemRouletteExt extObj = m_roulette.RefreshFace();
                    // Stops only when the highlighted slot matches both the reward's group id and
                    // its count. All spin state is reset for the next spin, and the panel's events
                    // are rebound.
                    if (extObj.m_propId == m_roulette.m_itemGroupId && extObj.m_propCount == m_roulette.m_count)
                    {
                        m_roulette.m_rouletteKeepTime = 0;
                        m_roulette.m_rouletting = false;
                        m_roulette.m_isSlow = false;
                        m_roulette.m_deleyTime = 0;
                        BindEvent();
                        // Reward id 101 is also reported to TalkingData.
                        GetPromptManager.Instance.Add(Singleton<AccountSystem>.Instance.m_activityData.rewardlist[0], m_roulette.m_count);
                        if (Singleton<AccountSystem>.Instance.m_activityData.rewardlist[0] == 101)
                        {
                            TalkingDataManager.Instance.playerGetSystemReward(m_roulette.m_count, "大转盘获得");
                        }
                    }
                }
                else
                {
                    m_roulette.m_isDeleyTime++;
                }
            }
            else
            {
                AudioBuilder.Instance.Build("Sound_ui_24");
                ItemRouletteExt extObj = m_roulette.RefreshFace();
                if (m_roulette.m_rouletteKeepTime > m_roulette.m_rouletteTime && extObj.m_propId == m_roulette.m_slowGroupId)
                {
                    m_roulette.m_isSlow = true;
                }
            }
        }
    }
}
