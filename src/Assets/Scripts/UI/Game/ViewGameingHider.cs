/*
 * Builds the in-game HUD from the "game_main_03" component. ViewInit casts the root UI to
 * con_game_main_03, copies its widgets into the shared ViewGameing fields, wires the touch and
 * click handlers, and registers four RoomManager listeners that Close removes again. RoomManager's
 * model-selection data decides how many of the two slots (m_game_kuang_dj, m_game_kuang_dj_1) are
 * shown, and which "Labaji" icons they load. Tapping a slot sends SelectModel for that index. The
 * item listeners show or hide m_game_daoju and write the count text and mask on m_game_kuang_dj.
 * In Team and Chase modes both slots stay hidden, and Chase also hides the two lock buttons.
 */
using torvatra.Game;
using FairyGUI;
using UnityEngine;

public class ViewGameingHider : ViewGameing
{
    /// <summary>
    /// Root component, cast once in ViewInit. Every handler reads its widgets through it, and all
    /// handlers are registered only after the cast.
    /// </summary>
    private con_game_main_03 _thirfView;

    protected override PackageDat package
    {
        get
        {
            // A new PackageDat is built on each read. The extra paths cover the packages this view
            // loads icons from by name, such as "Labaji" in OnSelectChangeCallback.
            return new PackageDat("Game", "game_main_03", new string[]{"UI/Game", "UI/Labaji", "UI/E_Biaoqing"});
        }
    }

    public ViewGameingHider()
    {
    }

    protected override void ViewInit()
    {
        // The cast throws if package ever points at a component that is not a con_game_main_03.
        this._thirfView = (con_game_main_03)this.m_mainUI;
        this._timeText = this._thirfView.m_font_time_num;
        this._numberOfPlayerLeft = this._thirfView.m_game_team_01;
        this._numberOfPlayerRight = this._thirfView.m_game_team_02;
        this._itemCDBlack = this._thirfView.m_game_kuang_dj.m_black;
        this._hpBar = this._thirfView.m_game_hp.m_game_ban_tx_1;
        this._promptUpText = this._thirfView.m_font_tishi;
        this._promptDownText = this._thirfView.m_font_tishi2;
        this._promptUpBg = this._thirfView.m_game_ban_tv;
        this._promptDownBg = this._thirfView.m_game_ban_tv2;
        this._viewFace = this._thirfView.m_game_main_bq;
        this._btFace = this._thirfView.m_game_button_bq;
        this._btPlayer = this._thirfView.m_game_button_player;
        this._viewPlayer = this._thirfView.m_game_ban_yonghu;
        this._thirfView.m_game_main_danmu.visible = false;
        this._thirfView.m_main_free_button.visible = false;
        // Starts the mask empty, so the fillAmount <= 0 test in BtItemCallback lets the first item
        // use through.
        this._thirfView.m_game_kuang_dj.m_black.fillAmount = 0f;


        this._thirfView.m_game_button_jump.onTouchBegin.Add(this.BtJump);
        this._thirfView.m_game_jt_up.onTouchBegin.Add(this.BtCameraUp);
        this._thirfView.m_game_jt_up.onTouchEnd.Add(this.BtCameraHeightStop);
        this._thirfView.m_game_jt_down.onTouchBegin.Add(this.BtCameraDown);
        this._thirfView.m_game_jt_down.onTouchEnd.Add(this.BtCameraHeightStop);

        // Index 0 is the state BtLock0 sets, so the view opens matching that button.
        this._thirfView.m_c1.selectedIndex = 0;
        this._thirfView.m_game_button_suo01.onClick.Add(this.BtLock0);
        this._thirfView.m_game_button_suo02.onClick.Add(this.BtLock1);

        this._thirfView.m_main_site_button.onClick.Add(this.OnLeaveRoom);
        this._joystickMove = new TORVATRAJoystickModule(this._thirfView.m_game_main_left02);
        this._swipeGesture = new MultipointSwipeGesture(this._thirfView.m_game_main_right02.m_left_zhezhao);
        this._comMove = this._thirfView.m_game_main_left02;
        this._comRotate = this._thirfView.m_game_main_right02;
        this._btJump = this._thirfView.m_game_button_jump;
        this._gameCommond = this._thirfView.m_game_boss_main;
        this._viewChat = this._thirfView.m_game_ban_talk;
        this._black = this._thirfView.m_black;

        this._thirfView.m_game_kuang_dj.onTouchBegin.Add(this.BtModel01);
        this._thirfView.m_game_kuang_dj_1.onTouchBegin.Add(this.BtModel02);
        this._thirfView.m_game_daoju.onTouchBegin.Add(this.BtItemCallback);
        // Before any countdown updates arrive, shows the configured gametime_max for the current
        // game model.
        this._thirfView.m_font_time_num.text = ConfigManager.playerAssignmentMananger.GetValue(RoomDatRecorder.Instance.gameModel).gametime_max.ToString();
        this._teachHide.Add(this._thirfView.m_game_kuang_dj);
        this._teachHide.Add(this._thirfView.m_game_kuang_dj_1);

        this._teachHide.Add(this._thirfView.m_main_site_button);
        this._teachHide.Add(this._thirfView.m_game_ban_talk);
        this._teachHide.Add(this._thirfView.m_game_ban_time);
        this._teachHide.Add(this._thirfView.m_game_button_bq);
        this._teachHide.Add(this._thirfView.m_game_button_player);
        this._teachHide.Add(this._thirfView.m_font_time_num);

        this._teachHide.Add(this._thirfView.m_game_button_suo01);
        this._teachHide.Add(this._thirfView.m_game_button_suo02);
        // base.ViewInit runs only after every shared field above is assigned, so it sees them set.
        base.ViewInit();
        // Each listener added here has a matching RemoveListener in Close. A new listener needs
        // one there too, or it outlives the view.
        RoomManager.selectModelListener.AddListener(this.OnSelectChangeCallback, false);
        RoomManager.selectModelTimesListener.AddListener(this.OnSelectModelTimesCallback, true);
        RoomManager.getItemListener.AddListener(this.ItemInfoCallback, true);
        RoomManager.itemHpListener.AddListener(this.ItemHpCallback, false);
        // Chase mode hides both lock buttons.
        if (RoomDatRecorder.Instance.gameModel == GameModel.Chase)
        {
            this._thirfView.m_game_button_suo01.visible = false;
            this._thirfView.m_game_button_suo02.visible = false;
        }

        // Hides both slots for Team and Chase. OnSelectModelTimesCallback returns early in those
        // modes, and nothing else in this file makes them visible again.
        if (this.PingChangeModel())
        {
            this._thirfView.m_game_kuang_dj.visible = false;
            this._thirfView.m_game_kuang_dj_1.visible = false;
        }
    }

    /// <summary>
    /// True only for GameModel.Team or GameModel.Chase.
    /// </summary>
    private bool PingChangeModel()
    {
        if (RoomDatRecorder.Instance.gameModel == GameModel.Team || RoomDatRecorder.Instance.gameModel == GameModel.Chase)
        {
            return true;
        }
        return false;
    }

    protected override void Close()
    {
        // The base class is closed first, then this view's four listeners are removed.
        base.Close();
        RoomManager.selectModelListener.RemoveListener(this.OnSelectChangeCallback);
        RoomManager.selectModelTimesListener.RemoveListener(this.OnSelectModelTimesCallback);
        RoomManager.getItemListener.RemoveListener(this.ItemInfoCallback);
        RoomManager.itemHpListener.RemoveListener(this.ItemHpCallback);
    }

    /// <summary>
    /// After more than one selection round, both slots are hidden. Otherwise one slot is shown per
    /// entry in selectModels, up to two. For example, selectModelTimes 1 with a Count of 1 shows
    /// the first slot and hides the second. With selectModelTimes &lt;= 1 and selectModels null,
    /// nothing changes.
    /// </summary>
    private void OnSelectModelTimesCallback()
    {
        if (this.PingChangeModel())
        {
            return;
        }
        if (RoomManager.Instance.selectModelTimes > 1)
        {
            this._thirfView.m_game_kuang_dj.visible = false;
            this._thirfView.m_game_kuang_dj_1.visible = false;
        }
        else if (RoomManager.Instance.selectModels != null)
        {
            if (RoomManager.Instance.selectModels.Count > 1)
            {
                this._thirfView.m_game_kuang_dj.visible = true;
                this._thirfView.m_game_kuang_dj_1.visible = true;
            }
            else if (RoomManager.Instance.selectModels.Count > 0)
            {
                this._thirfView.m_game_kuang_dj.visible = true;
                this._thirfView.m_game_kuang_dj_1.visible = false;
            }
            else
            {
                this._thirfView.m_game_kuang_dj.visible = false;
                this._thirfView.m_game_kuang_dj_1.visible = false;
            }
        }
    }

    /// <summary>
    /// Loads each slot's icon from the "Labaji" package, using the item named by the model entry's
    /// ToString. A slot with no matching entry keeps whatever icon it had before.
    /// </summary>
    private void OnSelectChangeCallback()
    {
        if (RoomManager.Instance.selectModels.Count > 0)
        {
            this._thirfView.m_game_kuang_dj.GetChild("n1").asLoader.url = UIPackage.GetItemURL("Labaji", RoomManager.Instance.selectModels[0].ToString());
        }
        if (RoomManager.Instance.selectModels.Count > 1)
        {
            this._thirfView.m_game_kuang_dj_1.GetChild("n1").asLoader.url = UIPackage.GetItemURL("Labaji", RoomManager.Instance.selectModels[1].ToString());
        }
    }

    /// <summary>
    /// The controller index and the LockCommand argument run opposite ways: BtLock0 selects index 0
    /// but sends 1, and BtLock1 selects index 1 but sends 0.
    /// </summary>
    private void BtLock0(EventContext p_context)
    {
        AudioBuilder.Instance.Build("Sound_button_05", false);
        this._thirfView.m_c1.selectedIndex = 0;
        new LockCommand(RoomManager.Instance.gamePlayer, 1).Execute();
    }

    private void BtLock1(EventContext p_context)
    {
        AudioBuilder.Instance.Build("Sound_button_06", false);
        this._thirfView.m_c1.selectedIndex = 1;
        new LockCommand(RoomManager.Instance.gamePlayer, 0).Execute();
    }

    /// <summary>
    /// Reads selectModels[0] without checking Count. It relies on the slot being visible only when
    /// that entry exists.
    /// </summary>
    private void BtModel01(EventContext p_context)
    {
        AudioBuilder.Instance.Build("Sound_ui_27", false);
        Singleton<BehaviorSend>.Instance.SelectModel(RoomManager.Instance.selectModels[0]);
    }

    /// <summary>
    /// Same as BtModel01 for the second entry, which is shown only when selectModels has more than
    /// one entry.
    /// </summary>
    private void BtModel02(EventContext p_context)
    {
        AudioBuilder.Instance.Build("Sound_ui_27", false);
        Singleton<BehaviorSend>.Instance.SelectModel(RoomManager.Instance.selectModels[1]);
    }

    /// <summary>
    /// Acts only when a game player object exists and the mask has no fill left. While any fill
    /// remains, the tap does nothing.
    /// </summary>
    private void BtItemCallback()
    {
        if (RoomManager.Instance.gamePlayer && this._itemCDBlack.fillAmount <= 0f)
        {
            AudioBuilder.Instance.Build("Sound_button_01", false);
            RoomManager.Instance.gamePlayer.itemUse.SendUseItem();
        }
    }

    /// <summary>
    /// Shows m_game_daoju with the held item's tools_icon from the "Game" package, and hides it
    /// when no item is held.
    /// </summary>
    private void ItemInfoCallback()
    {
        if (RoomManager.Instance.hadItem != null)
        {
            this._thirfView.m_game_daoju.visible = true;
            this._thirfView.m_game_daoju.GetChild("n1").asLoader.url = UIPackage.GetItemURL("Game", RoomManager.Instance.hadItem.itemConfig.tools_icon);
        }
        else
        {
            this._thirfView.m_game_daoju.visible = false;
        }
    }

    /// <summary>
    /// When itemMaxHp is false, the mask on m_game_kuang_dj is set full, which blocks
    /// BtItemCallback. The count text shows hadItemHp, or is cleared when no item is held.
    /// </summary>
    private void ItemHpCallback()
    {
        if (RoomManager.Instance.hadItem != null)
        {
            if (!RoomManager.Instance.itemMaxHp)
            {
                this._thirfView.m_game_kuang_dj.m_black.fillAmount = 1;
            }
            this._thirfView.m_game_kuang_dj.m_num.text = RoomManager.Instance.hadItemHp.ToString();
        }
        else
        {
            this._thirfView.m_game_kuang_dj.m_num.text = string.Empty;
        }
    }
}
