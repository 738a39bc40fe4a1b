/*
 * Builds the in-game HUD from the "game_main_02" component. ViewInit copies widgets into the
 * shared ViewGameing fields, wires the jump, squat, item and camera buttons, and adds stage-wide
 * touch handlers for attacking. It also registers two item listeners that Close removes.
 * ShowHiderPrompt shows a model icon for a set time. Using the item whose confid is 3001009 pops
 * the m_star widget, and holding that item keeps m_star visible. m_c1 switches between two camera
 * angles, and each switch is sent as a CameraAngelCutCommand.
 */
using torvatra.Game;
using FairyGUI;
using UnityEngine;

public class ViewGameingFinder : ViewGameing
{
    private bool _showArrow;
    private con_game_main_02 _capView;
    protected override PackageDat package
    {
        get
        {
            return new PackageDat("Game", "game_main_02", new string[]{"UI/Game", "UI/Labaji", "UI/E_Biaoqing" });
        }
    }

    public ViewGameingFinder()
    {
    }

    protected override void ViewInit()
    {
        // Cast once here. All handlers below read their widgets through _capView.
        this._capView = (con_game_main_02)this.m_mainUI;
        this._timeText = this._capView.m_font_time_num;
        this._numberOfPlayerLeft = this._capView.m_game_team_01;
        this._numberOfPlayerRight = this._capView.m_game_team_02;
        this._hpBar = this._capView.m_game_hp.m_game_ban_tx_1;
        this._promptUpText = this._capView.m_font_tishi;
        this._promptDownText = this._capView.m_font_tishi2;
        this._promptUpBg = this._capView.m_game_ban_tv;
        this._promptDownBg = this._capView.m_game_ban_tv2;
        this._viewFace = this._capView.m_game_main_bq;
        this._btFace = this._capView.m_game_button_bq;
        this._btPlayer = this._capView.m_game_button_player;
        this._viewPlayer = this._capView.m_game_ban_yonghu;

        this._capView.m_game_main_danmu.visible = false;
        this._capView.m_main_free_button.visible = false;
        // Stays hidden until ShowHiderPrompt.
        this._capView.m_game_tishi.visible = false;

        this._capView.m_game_button_up.onTouchBegin.Add(this.BtJump);
        this._capView.m_game_button_down.onTouchBegin.Add(this.BtSquat);
        this._capView.m_main_site_button.onClick.Add(this.OnLeaveRoom);
        this._capView.m_game_kuang_dj.onTouchBegin.Add(this.BtItemCallback);
        // Starts at index 1. BtCameraAngleCutCallback flips between 0 and 1.
        this._capView.m_c1.selectedIndex = 1;
        this._capView.m_game_shijiao_1.onClick.Add(this.BtCameraAngleCutCallback);
        this._capView.m_game_shijiao_3.onClick.Add(this.BtCameraAngleCutCallback);
        this._capView.m_font_time_num.text = ConfigManager.playerAssignmentMananger.GetValue(RoomDatRecorder.Instance.gameModel).gametime_max.ToString();

        this._joystickMove = new TORVATRAJoystickModule(this._capView.m_game_main_left02);
        this._swipeGesture = new MultipointSwipeGesture(this._capView.m_game_main_right02.m_left_zhezhao);
        this._itemCDBlack = this._capView.m_game_kuang_dj.m_black;
        this._comMove = this._capView.m_game_main_left02;
        this._comRotate = this._capView.m_game_main_right02;
        this._btJump = this._capView.m_game_button_up;
        this._viewChat = this._capView.m_game_ban_talk;
        this._black = this._capView.m_black;

        this._gameCommond = this._capView.m_game_boss_main;
        // Registered on the stage, so these receive every touch on the screen, not only touches on
        // this view's widgets.
        FairyGUI.Stage.inst.onTouchBegin.Add(this.OnStartAttack);
        FairyGUI.Stage.inst.onTouchEnd.Add(this.OnAttack);

        this._teachHide.Add(this._capView.m_game_kuang_dj);
        this._teachHide.Add(this._capView.m_main_site_button);
        this._teachHide.Add(this._capView.m_game_ban_talk);
        this._teachHide.Add(this._capView.m_game_ban_time);
        this._teachHide.Add(this._capView.m_game_button_bq);
        this._teachHide.Add(this._capView.m_game_button_player);
        this._teachHide.Add(this._capView.m_font_time_num);
        this._teachHide.Add(this._capView.m_game_shijiao_1);
        this._teachHide.Add(this._capView.m_game_shijiao_3);
        // Called after the shared fields are set, so the base class sees them assigned.
        base.ViewInit();
        RoomManager.getItemListener.AddListener(this.ItemInfoCallback, true);
        RoomManager.itemHpListener.AddListener(new System.Action(ItemHpCallback), false);

        this._capView.m_arrow.visible = false;
        // An empty mask lets the first item use through BtItemCallback.
        this._capView.m_game_kuang_dj.m_black.fillAmount = 0f;
        this.DestroyStar();
    }

    protected override void Close()
    {
        base.Close();
        RoomManager.getItemListener.RemoveListener(this.ItemInfoCallback);
        RoomManager.itemHpListener.RemoveListener(this.ItemHpCallback);
    }

    /// <summary>
    /// Cancels any pending hide, so each call gets its own full duration rather than ending early
    /// on an older timer.
    /// </summary>
    public override void ShowHiderPrompt(int p_durationTime, int p_modelId)
    {
        if (this.IsInvokingFunc(this.HideHiderPrompt))
        {
            this.CancelInvokeFunc(this.HideHiderPrompt);
        }
        this.InvokeFunc(this.HideHiderPrompt, p_durationTime);
        this._capView.m_game_tishi.visible = true;
        this._capView.m_game_tishi.GetChild("n1").asLoader.url = UIPackage.GetItemURL("Labaji", p_modelId.ToString());
    }

    private void HideHiderPrompt()
    {
        this._capView.m_game_tishi.visible = false;
    }

    private void BtItemCallback()
    {
        // Acts only when a player exists and the mask has no fill left.
        if (RoomManager.Instance.gamePlayer && this._itemCDBlack.fillAmount <= 0f)
        {
            if (RoomManager.Instance.hadItem.confid == 3001009)
            {
                this.StartStarAnimation();
            }
            AudioBuilder.Instance.Build("Sound_button_01", false);
            RoomManager.Instance.gamePlayer.itemUse.SendUseItem();
        }
    }

    /// <summary>
    /// Pops the star: scale resets to 1, tweens to 2 over 0.1, and after 0.2 tweens back to 1 over
    /// 0.3. A pending shrink is cancelled, so repeated taps restart the sequence.
    /// </summary>
    private void StartStarAnimation()
    {
        this._capView.m_star.scale = Vector2.one;
        this._capView.m_star.TweenScale(new Vector2(2f, 2f), 0.1f);
        if (this.IsInvokingFunc(this.EndStarAnimation))
        {
            this.CancelInvokeFunc(this.EndStarAnimation);
        }
        this.InvokeFunc(this.EndStarAnimation, 0.2f);
    }

    private void EndStarAnimation()
    {
        this._capView.m_star.TweenScale(Vector2.one, 0.3f);
    }

    /// <summary>
    /// Toggles the angle: from index 0 it sets 1 and sends 1, and from any other index it sets 0
    /// and sends 0.
    /// </summary>
    protected void BtCameraAngleCutCallback()
    {
        if (this._capView.m_c1.selectedIndex == 0)
        {
            this._capView.m_c1.selectedIndex = 1;
            new CameraAngelCutCommand(RoomManager.Instance.gamePlayer, 1).Execute();
        }
        else
        {
            this._capView.m_c1.selectedIndex = 0;
            new CameraAngelCutCommand(RoomManager.Instance.gamePlayer, 0).Execute();
        }
    }

    private void ItemInfoCallback()
    {
        if (RoomManager.Instance.hadItem != null)
        {
            // Only the item with confid 3001009 shows the star.
            if (RoomManager.Instance.hadItem.confid == 3001009)
            {
                this._capView.m_star.visible = true;
            }
            this._capView.m_game_kuang_dj.visible = true;
            this._capView.m_game_kuang_dj.GetChild("n1").asLoader.url = UIPackage.GetItemURL("Game", RoomManager.Instance.hadItem.itemConfig.tools_icon);
        }
        else
        {
            // The star hides 0.5 later, while the item frame hides at once.
            this.InvokeFunc(this.DestroyStar, 0.5f);
            this._capView.m_game_kuang_dj.visible = false;
        }
    }

    private void DestroyStar()
    {
        this._capView.m_star.visible = false;
    }

    /// <summary>
    /// When itemMaxHp is false, the mask is set full, which blocks BtItemCallback. The text shows
    /// hadItemHp, or is cleared when no item is held.
    /// </summary>
    private void ItemHpCallback()
    {
        if (RoomManager.Instance.hadItem != null)
        {
            if (!RoomManager.Instance.itemMaxHp)
            {
                this._capView.m_game_kuang_dj.m_black.fillAmount = 1f;
            }
            this._capView.m_game_kuang_dj.m_num.text = RoomManager.Instance.hadItemHp.ToString();
        }
        else
        {
            this._capView.m_game_kuang_dj.m_num.text = string.Empty;
        }
    }
}
