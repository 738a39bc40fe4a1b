/*
 * Drives the main-menu screen. ViewInit wires button clicks that open other panels, subscribes to
 * account and server listeners that switch indicator states on those buttons, fills the arena
 * opening-hour slots from config, and may reopen a game panel from the recorded room state. A role
 * model is rendered through a RenderImage, loaded whenever the role-use listener fires, and turned
 * by horizontal swipes until the next stage touch end. Most panel buttons stop the role's audio
 * before opening their panel, and the animation callback plays it again. Activity, achievement and
 * mail buttons gain behaviour once their data arrives, and Close removes every listener ViewInit
 * added.
 */
using static GameDelegate;
using Main;
using System.Collections.Generic;
using UnityEngine;
using Common;
using torvatra.Main;
using FairyGUI;
using DG.Tweening;

public class ViewMain : BasePanelManager
{
    /// <summary>
    /// Owns the rendered role model; Close unloads and disposes it.
    /// </summary>
    private RenderImage _renderImage;
    private con_main_main _mainView;
    private SwipeGesture _swipeGesture;
    /// <summary>
    /// Assigned only in OnRoleUseCallback, so every StopAudio/PlayAudio call here relies on that
    /// callback having run first.
    /// </summary>
    private CharaterPlayAnimator _roleAnimator;
    /// <summary>
    /// Set in ViewInit so other code can reach the open main view.
    /// </summary>
    public static ViewMain Instance { get; private set; }
    protected override PackageDat package
    {
        // Builds a new descriptor on each read: package "Main", component "main_main", plus three
        // dependency paths.
        get { return new PackageDat("Main", "main_main", new string[] { "UI/A_Hero", "UI/Common", "UI/Main" }); }
    }
    /// <summary>
    /// True while the hero panel was opened from here; it keeps a freshly loaded role silent and is
    /// cleared by OnUIAnimationCallback.
    /// </summary>
    bool _heroView = false;
    protected override void ViewInit()
    {
        ViewMain.Instance = this;
        _mainView = (con_main_main)m_mainUI;
        _mainView.m_main_free_button.visible = false;
        _mainView.m_main_site_button.onClick.Add(BtSetCallback);
        _mainView.m_ms_button_03.onClick.Add(BtStartGame);
        _mainView.m_ms_button_02.onClick.Add(BtCreateRoom);
        _mainView.m_ms_button_01.onClick.Add(BtArenaCallback);

        _mainView.m_main_button_01.onClick.Add(BtHeroCallback);
        _mainView.m_main_button_02.onClick.Add(BtGoodsCallback);
        _mainView.m_main_button_03.onClick.Add(BtFaceCallback);
        _mainView.m_main_button_04.onClick.Add(BtLotteryCallback);
        _mainView.m_main_button_05.onClick.Add(BtStoreCallback);
        _mainView.m_main_Dailytasks_button.onClick.Add(BtTaskCallback);
        _mainView.m_main_button_08.onClick.Add(BtFriendCallback);
        ServerDat.inRoomListener.AddListener(OnInRoomCallback, false);
        AudioBuilder.Instance.BuildBg("Music_Scenes_01");
        _swipeGesture = new SwipeGesture(_mainView.m_touchmodel);
        _swipeGesture.onMove.Add(OnSwipeMove);

        _renderImage = new RenderImage(_mainView.m_showmodel.asGraph);
        _mainView.m_touchmodel.onTouchBegin.Add(BtTouchModelCallback);

        AccountSystem.roleUseListener.AddListener(OnRoleUseCallback, true);
        AccountSystem.taskListener.AddListener(OnTaskDatCallback, true);
        AccountSystem.friendChatListener.AddListener(OnFriendPromptCallback, true);
        AccountSystem.friendsListener.AddListener(OnFriendPromptCallback, true);
        AccountSystem.lvListener.AddListener(OnLvCallback, true);
        AccountSystem.selfRankListener.AddListener(OnSelfRankCallback, true);
        AccountSystem.MailListener.AddListener(OnEmailCallback, true);
        BindAll.mainViewAnimation.AddListener(OnUIAnimationCallback, false);
        // Arena opening slots from config; the count selects a controller page and the fields
        // filled below.
        OpeningHours[] result = ConfigManager.playerAssignmentMananger.GetOpeningHours(GameModel.Arena);

        // Mapping of slot count to page: 0 gives 3, 1 gives 0, 2 gives 1, 3 gives 2; four or more
        // slots leave the page unchanged.
        if (result.Length == 0)
        {
            _mainView.m_c1.selectedIndex = 3;
        }
        else if (result.Length == 1)
        {
            _mainView.m_c1.selectedIndex = 0;
        }
        else if (result.Length == 2)
        {
            this._mainView.m_c1.selectedIndex = 1;
        }
        else if (result.Length == 3)
        {
            this._mainView.m_c1.selectedIndex = 2;
        }

        // Only the first three slots are shown, with hours padded by "00", so a start of 9
        // displays as "09".
        if (result.Length > 0)
        {
            this._mainView.m_main_ban_time_01.m_font_time_01.text = result[0].startTime.ToString("00");
            this._mainView.m_main_ban_time_01.m_font_time_02.text = result[0].endTime.ToString("00");
        }
        if (result.Length > 1)
        {
            this._mainView.m_main_ban_time_02.m_font_time_01.text = result[1].startTime.ToString("00");
            this._mainView.m_main_ban_time_02.m_font_time_02.text = result[1].endTime.ToString("00");
        }
        if (result.Length > 2)
        {
            this._mainView.m_main_ban_time_03.m_font_time_01.text = result[2].startTime.ToString("00");
            this._mainView.m_main_ban_time_03.m_font_time_02.text = result[2].endTime.ToString("00");
        }
        OnUIAnimationCallback();

        // Order matters: a groups room wins over the game mode, Arena gets its own panel, and any
        // other mode except None and Defaults reopens the VS panel.
        if (RoomDatRecorder.Instance.groupsRoom)
        {
            BasePanelManager.CreatePanel<ViewGroups>("ViewGroups", true);
        }
        else if (RoomDatRecorder.Instance.gameModel == GameModel.Arena)
        {
            BasePanelManager.CreatePanel<ViewArena>("UIArena", true);
        }
        else if (RoomDatRecorder.Instance.gameModel != GameModel.None && RoomDatRecorder.Instance.gameModel != GameModel.Defaults)
        {
            BasePanelManager.CreatePanel<ViewVs>("VS", true);
        }

        AccountSystem.ActivityFaceListener.AddListener(ActivityDataCallBack, true);
        AccountSystem.FirstGiftListener.AddListener(ActivityBtnRed, false);
        AccountSystem.ActivityFunctionListener.AddListener(ActivityBtnRed, false);
        AccountSystem.ActivityFaceListener.AddListener(ActivityBtnRed, true);
        AccountSystem.AchieveListener.AddListener(AchieveCallBack, true);
        AccountSystem.EnterGameMailListener.AddListener(MailRedCall, true);
        // The EnterGame flag makes the notice data be added only once, not each time the main view
        // is initialised.
        if (!Singleton<NoticeDataManager>.Instance.EnterGame)
        {
            Singleton<NoticeDataManager>.Instance.AddNoticeData();
            Singleton<NoticeDataManager>.Instance.EnterGame = true;
        }
        _mainView.m_main_button_09.onClick.Add(this.OnMailClick);
    }

    protected override void ExtendInit()
    {
        base.ExtendInit();
        // Registers extension classes with FairyGUI so Common items created from these URLs are
        // built as these view types.
        UIObjectFactory.SetPackageItemExtension(UIPackage.GetItemURL("Common", "common_hz_p"), typeof(ViewNameAndExp));
        UIObjectFactory.SetPackageItemExtension(UIPackage.GetItemURL("Common", "common_money"), typeof(ViewCurrency));
        UIObjectFactory.SetPackageItemExtension(UIPackage.GetItemURL("Common", "common_medal"), typeof(ViewMedal));
    }

    protected override void Close()
    {
        // Unloads the model before disposing the render image that holds it.
        _renderImage.UnloadModel();
        _renderImage.Dispose();
        _roleAnimator.StopAudio();
        // Removes each of the fifteen subscriptions made in ViewInit, including both ActivityFace
        // handlers.
        ServerDat.inRoomListener.RemoveListener(OnInRoomCallback);
        AccountSystem.roleUseListener.RemoveListener(OnRoleUseCallback);
        AccountSystem.taskListener.RemoveListener(OnTaskDatCallback);
        AccountSystem.friendChatListener.RemoveListener(OnFriendPromptCallback);
        AccountSystem.friendsListener.RemoveListener(OnFriendPromptCallback);
        AccountSystem.lvListener.RemoveListener(OnLvCallback);
        AccountSystem.selfRankListener.RemoveListener(OnSelfRankCallback);
        AccountSystem.MailListener.RemoveListener(OnEmailCallback);
        AccountSystem.FirstGiftListener.RemoveListener(ActivityBtnRed);
        AccountSystem.ActivityFunctionListener.RemoveListener(ActivityBtnRed);
        AccountSystem.ActivityFaceListener.RemoveListener(ActivityBtnRed);
        AccountSystem.AchieveListener.RemoveListener(AchieveCallBack);
        AccountSystem.ActivityFaceListener.RemoveListener(ActivityDataCallBack);
        AccountSystem.EnterGameMailListener.RemoveListener(MailRedCall);
        BindAll.mainViewAnimation.RemoveListener(OnUIAnimationCallback);
    }

    void OnUIAnimationCallback()
    {
        PlayOpenPanelAni(0);
        _heroView = false;
        // The box button shows its marker (index 1) only while boxList has entries.
        _mainView.m_main_button_04.m_c1.selectedIndex = Singleton<AccountSystem>.Instance.boxList.Count > 0 ? 1 : 0;
        // Resumes role audio that the panel buttons stopped.
        _roleAnimator.PlayAudio();
    }

    void OnEmailCallback()
    {
        // && binds tighter than ||, so this reads (selfRankDat present and haveReward) or any rank
        // mail; OnSelfRankCallback and MailRedCall set the same arena marker by the same test.
        if (Singleton<AccountSystem>.Instance.selfRankDat != null && Singleton<AccountSystem>.Instance.selfRankDat.haveReward || Singleton<AccountSystem>.Instance.m_mailData.m_rankMail.Count > 0)
            _mainView.m_ms_button_01.m_c1.selectedIndex = 1;
        else
            _mainView.m_ms_button_01.m_c1.selectedIndex = 0;
    }

    void OnTaskDatCallback()
    {
        if (Singleton<AccountSystem>.Instance.taskData == null)
            return;
        // Cleared first so the marker goes off when no task is complete.
        _mainView.m_main_Dailytasks_button.m_c1.selectedIndex = 0;
        // Keys are copied into a list so -1 can be dropped without touching taskData; the -1 entry
        // never lights the marker.
        List<int> keys = new List<int>(Singleton<AccountSystem>.Instance.taskData.Keys);
        keys.Remove(-1);
        for (int i = 0; i < keys.Count; i++)
        {
            float value = Singleton<AccountSystem>.Instance.taskData[keys[i]];
            dailytask task = ConfigManager.dailytaskManager.dic[keys[i]];
            // One task whose progress reaches its task_need is enough to light the marker, so the
            // loop stops there.
            if (value >= task.task_need)
            {
                _mainView.m_main_Dailytasks_button.m_c1.selectedIndex = 1;
                break;
            }
        }
    }

    void OnRoleUseCallback()
    {
        seek_list roleInfo = ConfigManager.seek_listManager.dic[Singleton<AccountSystem>.Instance.useOfRole];
        // Loads the model from "Person/" plus the config's seek_model and attaches a fresh
        // animator, which replaces the field's earlier reference.
        _roleAnimator = _renderImage.LoadModel("Person/" + roleInfo.seek_model, 1).AddComponent<CharaterPlayAnimator>();
        _roleAnimator.Init(roleInfo);
        // If the hero panel is open, the new model's audio is stopped at once.
        if (_heroView)
        {
            _roleAnimator.StopAudio();
        }
        // Places the model one unit down and five ahead, doubles its size and turns it 180 degrees
        // about Y.
        _renderImage.modelRoot.localPosition = new Vector3(0, -1f, 5);
        _renderImage.modelRoot.localScale = new Vector3(2, 2, 2);
        _renderImage.modelRoot.localRotation = Quaternion.Euler(0, 180, 0);
    }

    void OnLvCallback()
    {
        // Below the arena's room_grade the button goes to page 0 and shows the required grade;
        // BtArenaCallback ignores clicks while that page is set.
        if (Singleton<AccountSystem>.Instance.lv < ConfigManager.playerAssignmentMananger.GetValue(GameModel.Arena).room_grade)
        {
            _mainView.m_ms_button_01.m_c2.selectedIndex = 0;
            _mainView.m_ms_button_01.m_font_num.text = ConfigManager.playerAssignmentMananger.GetValue(GameModel.Arena).room_grade.ToString();
        }
        else
        {
            _mainView.m_ms_button_01.m_c2.selectedIndex = 1;
        }
    }

    void OnFriendPromptCallback()
    {
        // The friend marker lights for unread chat or a non-empty friends_apply list; a null list
        // counts as empty.
        if (Singleton<AccountSystem>.Instance.noReadChat() || (Singleton<AccountSystem>.Instance.friends_apply != null && Singleton<AccountSystem>.Instance.friends_apply.Count > 0))
            _mainView.m_main_button_08.m_c1.selectedIndex = 1;
        else
            _mainView.m_main_button_08.m_c1.selectedIndex = 0;
    }

    void OnSelfRankCallback()
    {
        if (Singleton<AccountSystem>.Instance.selfRankDat != null && Singleton<AccountSystem>.Instance.selfRankDat.haveReward || Singleton<AccountSystem>.Instance.m_mailData.m_rankMail.Count > 0)
            _mainView.m_ms_button_01.m_c1.selectedIndex = 1;
        else
            _mainView.m_ms_button_01.m_c1.selectedIndex = 0;
    }

    void BtSetCallback()
    {
        _roleAnimator.StopAudio();
        AudioBuilder.Instance.Build("Sound_button_01", false);
        BasePanelManager.CreatePanel<ViewSet>("ViewSet", true).InMainMenu(true);
    }

    void BtHeroCallback(EventContext p_context)
    {
        // Recorded so a model reloaded while the hero panel is open stays silent.
        _heroView = true;
        _roleAnimator.StopAudio();
        AudioBuilder.Instance.Build("Sound_button_01", false);
        BasePanelManager.CreatePanel<ViewHero>("UIHero", true);
    }

    void BtGoodsCallback(EventContext p_context)
    {
        _roleAnimator.StopAudio();
        AudioBuilder.Instance.Build("Sound_button_01", false);
        BasePanelManager.CreatePanel<ViewGoods>("UIGoods", true);
    }

    void BtFaceCallback(EventContext p_context)
    {
        _roleAnimator.StopAudio();
        AudioBuilder.Instance.Build("Sound_button_01", false);
        BasePanelManager.CreatePanel<ViewFace>("UIFace", true);
    }

    void BtLotteryCallback(EventContext p_context)
    {
        _roleAnimator.StopAudio();
        AudioBuilder.Instance.Build("Sound_button_01", false);
        BasePanelManager.CreatePanel<ViewLottery>("UILottery", true);
    }
    /// <summary>
    /// 日常任务按钮回调
    /// </summary>
    void BtTaskCallback(EventContext p_context)
    {
        _roleAnimator.StopAudio();
        AudioBuilder.Instance.Build("Sound_button_01", false);
        BasePanelManager.CreatePanel<ViewTask>("UITask", true);
    }
    /// <summary>
    /// 商店按钮回调
    /// </summary>
    void BtStoreCallback(EventContext p_context)
    {
        _roleAnimator.StopAudio();
        AudioBuilder.Instance.Build("Sound_button_01", false);
        // Opens the shop on the gold coin page.
        BasePanelManager.CreatePanel<ViewShop>("UIshop", true).Init(ShopType.goldCoinShop);
    }

    void BtFriendCallback()
    {
        AudioBuilder.Instance.Build("Sound_button_01", false);
        BasePanelManager.CreatePanel<ViewFriend>("viewfriend", true);
    }

    void BtStartGame()
    {
        AudioBuilder.Instance.Build("Sound_button_01", false);
        BasePanelManager.CreatePanel<ViewVs>("VS", true);
        _roleAnimator.StopAudio();
        // Moves the teaching flow on one step after the VS panel opens.
        TeachManager.Instance.OnNextButtonClick();
    }

    void BtCreateRoom()
    {
        _roleAnimator.StopAudio();
        AudioBuilder.Instance.Build("Sound_button_01", false);
        BasePanelManager.CreatePanel<ViewGroups>("ViewGroups", true);
    }

    void BtMoreCallback()
    {
        AudioBuilder.Instance.Build("Sound_button_01", false);
    }

    void BtArenaCallback()
    {
        // Page 0 of c2 is the locked state set by OnLvCallback, so locked clicks play no sound and
        // open nothing.
        if (_mainView.m_ms_button_01.m_c2.selectedIndex == 0)
        {
            return;
        }
        AudioBuilder.Instance.Build("Sound_button_01", false);
        BasePanelManager.CreatePanel<ViewArena>("UIArena", true);
    }

    void OnInRoomCallback()
    {
        // Closes this main view, passing 0f, when the server in-room listener fires.
        this.OnClosePanel(0f);
    }

    void BtTouchModelCallback()
    {
    }


    protected void OnSwipeMove(EventContext context)
    {
        SwipeGesture gesture = (SwipeGesture)context.sender;


        Vector3 delta = new Vector3();
        // Axes are swapped: the horizontal swipe distance, rounded, is kept in delta.y and drives
        // rotation.
        delta.y = Mathf.Round(gesture.delta.x);
        delta.x = Mathf.Round(gesture.delta.y);



        // Moves under 5 units are ignored; a delta.x of -7.6 rounds to -8, passes, and being
        // negative calls __clickRight, which rotates by +10.
        if (Mathf.Abs(delta.y) < 5) return;

        if (delta.y < 0)
            this.__clickRight();
        else
            this.__clickLeft();
    }

    private void __clickLeft()
    {
        _renderImage.StartRotate(-10);
        // Rotation runs until the next stage touch end, whose handler stops it.
        Stage.inst.onTouchEnd.Add(__touchEnd);
    }

    private void __clickRight()
    {
        _renderImage.StartRotate(10);
        Stage.inst.onTouchEnd.Add(__touchEnd);
    }

    private void __touchEnd()
    {
        _renderImage.StopRotate();
        // The handler removes itself so one touch end stops one rotation.
        Stage.inst.onTouchEnd.Remove(__touchEnd);
    }

    void DDebug(string p_text)
    {
        Debug.LogError(p_text);
    }





    #region 活动按钮活动流程方法

    /// <summary>
    /// Taken from the singleton when the view object is created; ActivityDataCallBack uses it to
    /// show the activity panel.
    /// </summary>
    private ActivityShowCtrl m_activityShow = Singleton<ActivityShowCtrl>.Instance;
    /// <summary>
    /// Seconds until the roulette is playable; CanRoulette counts it down once per second and lets
    /// it go negative.
    /// </summary>
    private long m_time;

    /// <summary>
    /// 活动功能按钮
    /// </summary>
    private void OnActivityClick()
    {
        AudioBuilder.Instance.Build("Sound_button_01", false);
        ActivityPanel panel = BasePanelManager.CreatePanel<ActivityPanel>("ActivityPanel", true);
        // Passes InitTimeInfo so the activity panel can make the countdown recalculate.
        panel.SetMainCall(InitTimeInfo);
    }
    /// <summary>
    /// 活动数据下载回调
    /// </summary>
    private void ActivityDataCallBack()
    {
        // Does nothing until the activity pad data exists, then unsubscribes itself so this setup
        // runs once.
        if (Singleton<AccountSystem>.Instance.m_activityData.pad == null)
        {
            return;
        }
        AccountSystem.ActivityFaceListener.RemoveListener(ActivityDataCallBack);
        InitTimeInfo();
        // Cancelling first leaves only one repeating CanRoulette timer, ticking every second from
        // now.
        this.CancelInvoke("CanRoulette");
        this.InvokeRepeating("CanRoulette", 0, 1);
        // The activity button only gets its click handler once the data has arrived.
        _mainView.m_main_button_06.onClick.Add(OnActivityClick);
        m_activityShow.ShowPanel();
    }

    private void InitTimeInfo()
    {
        long serverTime = Singleton<ServerConnection>.Instance.serverTime;
        long rouletteTime = Singleton<AccountSystem>.Instance.m_activityData.pad.roulette_time;
        // A roulette_time of -1 sets the countdown to 0, so the next tick lights the marker.
        if (rouletteTime != -1)
        {
            // Config hours become seconds and the time difference is divided by 1000; with
            // roulette_time 2 and 1,800,000 passed, m_time is 7200 - 1800 = 5400.
            int showTime = (int)(ConfigManager.m_setManager.GetSetInfo().roulette_time * 3600);
            m_time = showTime - (serverTime - rouletteTime) / 1000;
        }
        else
        {
            m_time = 0;
        }
    }
    /// <summary>
    ///  能够玩轮盘游戏时显示指示器动态效果
    /// </summary>
    private void CanRoulette()
    {
        if (m_time > 0)
        {
            m_time--;
        }
        else
        {
            // Once the countdown is spent the marker is set on every tick, which overrides a 0
            // written by ActivityBtnRed.
            _mainView.m_main_button_06.m_c1.selectedIndex = 1;
            m_time--;
        }
    }
    /// <summary>
    /// 活动红线显示设定
    /// </summary>
    private void ActivityBtnRed()
    {
        bool reslut = false;
        if (Singleton<AccountSystem>.Instance.m_activityData.pad == null)
        {
            return;
        }
        // Each check is called before the || so all four always run; any true one lights the
        // activity marker.
        reslut = ActivityShowRed.ShowFirstPayRed() || reslut;
        reslut = ActivityShowRed.ShowSighRed() || reslut;
        reslut = ActivityShowRed.ShowWishRed() || reslut;
        reslut = ActivityShowRed.ShowFriendRed() || reslut;
        _mainView.m_main_button_06.m_c1.selectedIndex = reslut ? 1 : 0;
    }
    /// <summary>
    /// 成就按钮
    /// </summary>
    private void AchieveCallBack()
    {
        if (Singleton<AccountSystem>.Instance.m_achieveData != null)
        {
            // The achievement click handler is attached only once achievement data exists.
            _mainView.m_main_button_07.onClick.Add(OnAchieveClick);
            //在判断红线是否存在时加入主界面标记点击事件
            if (ActivityShowRed.ShowAchieveRed())
            {
                _mainView.m_main_button_07.m_c1.selectedIndex = 1;
            }
            else
            {
                _mainView.m_main_button_07.m_c1.selectedIndex = 0;
            }
        }
    }

    private void MailRedCall()
    {
        if (Singleton<AccountSystem>.Instance.selfRankDat != null && Singleton<AccountSystem>.Instance.selfRankDat.haveReward || Singleton<AccountSystem>.Instance.m_mailData.m_rankMail.Count > 0)
        {
            _mainView.m_ms_button_01.m_c1.selectedIndex = 1;
        }
        else
        {
            _mainView.m_ms_button_01.m_c1.selectedIndex = 0;
        }
        // The mail count is stored before MailIsRed is checked; with no mail the marker is simply
        // cleared.
        if (Singleton<AccountSystem>.Instance.m_mailData.m_allMail.Count != 0)
        {
            Singleton<PlayerInfoSaveData>.Instance.SetMailInfo(Singleton<AccountSystem>.Instance.m_mailData.m_allMail.Count);
            if (ActivityShowRed.MailIsRed())
            {
                _mainView.m_main_button_09.m_c1.selectedIndex = 1;
            }
            else
            {
                _mainView.m_main_button_09.m_c1.selectedIndex = 0;
            }
        }
        else
        {
            _mainView.m_main_button_09.m_c1.selectedIndex = 0;
        }
    }

    private void OnAchieveClick()
    {
        AudioBuilder.Instance.Build("Sound_button_01", false);
        AchievePanel panel = BasePanelManager.CreatePanel<AchievePanel>("AchievePanel", true);
    }

    private void OnMailClick()
    {
        AudioBuilder.Instance.Build("Sound_button_01", false);
        MailPanel panel = BasePanelManager.CreatePanel<MailPanel>("MailPanel", true);
        // Rechecks the mail and arena markers when the mail panel closes.
        panel.SetCloseCallBack(MailRedCall);
    }

    #endregion
}
