/*
 * Builds the spectator HUD from the "game_main_01" component. It binds only the prompt, player,
 * chat, timer and team widgets, with no face, item or jump controls. It wires the camera height
 * buttons and the leave button, and registers room state and room type listeners that Close
 * removes. While the room is in the ready state, most children turn transparent and untouchable,
 * the map label shows, and a back button lets the spectator leave. Any other state reverses this.
 */
using torvatra.Game;
using FairyGUI;
using UnityEngine;

public class ViewGameingOnlooker : ViewGameing
{
    private con_game_main_01 _onlookerView;
    protected override PackageDat package
    {
        get
        {
            // Lists only "UI/Game", since this view loads no icons from other packages.
            return new PackageDat("Game", "game_main_01", new string[]{"UI/Game"});
        }
    }

    public ViewGameingOnlooker()
    {
    }

    protected override void ViewInit()
    {
        this._onlookerView = (con_game_main_01)this.m_mainUI;
        this._timeText = this._onlookerView.m_font_time_num;
        this._hpBar = this._onlookerView.m_game_hp.m_game_ban_tx_1;
        this._numberOfPlayerLeft = this._onlookerView.m_game_team_01;
        this._numberOfPlayerRight = this._onlookerView.m_game_team_02;
        this._promptUpText = this._onlookerView.m_font_tishi;
        this._promptDownText = this._onlookerView.m_font_tishi2;
        this._promptUpBg = this._onlookerView.m_game_ban_tv;
        this._promptDownBg = this._onlookerView.m_game_ban_tv2;
        this._btPlayer = this._onlookerView.m_game_button_player;
        this._viewPlayer = this._onlookerView.m_game_ban_yonghu;
        this._viewChat = this._onlookerView.m_game_ban_talk;
        this._black = this._onlookerView.m_black;
        this._onlookerView.m_game_main_danmu.visible = false;
        this._onlookerView.m_game_button_fdj.visible = false;
        this._onlookerView.m_main_free_button.visible = false;

        this._onlookerView.m_game_jt_up.onTouchBegin.Add(this.BtCameraUp);
        this._onlookerView.m_game_jt_up.onTouchEnd.Add(this.BtCameraHeightStop);
        this._onlookerView.m_game_jt_down.onTouchBegin.Add(this.BtCameraDown);
        this._onlookerView.m_game_jt_down.onTouchEnd.Add(this.BtCameraHeightStop);

        this._onlookerView.m_main_site_button.onClick.Add(this.OnLeaveRoom);
        this._joystickMove = new TORVATRAJoystickModule(this._onlookerView.m_game_main_left02);
        this._swipeGesture = new MultipointSwipeGesture(this._onlookerView.m_game_main_right02.m_left_zhezhao);
        this._onlookerView.m_font_time_num.text = ConfigManager.playerAssignmentMananger.GetValue(RoomDatRecorder.Instance.gameModel).gametime_max.ToString();

        this._gameCommond = this._onlookerView.m_game_boss_main;

        // Called once all shared fields for this view are set.
        base.ViewInit();
        RoomManager.roomStateListener.AddListener(this.OnRoomStateCallback, true);
        RoomManager.roomTypeListener.AddListener(this.OnRoomTypeCallback, true);
    }

    protected override void Close()
    {
        base.Close();
        RoomManager.roomStateListener.RemoveListener(this.OnRoomStateCallback);
        RoomManager.roomTypeListener.RemoveListener(this.OnRoomTypeCallback);
    }

    /// <summary>
    /// Closes this panel with 0 before asking the server to leave the room.
    /// </summary>
    private void BtExitCallback()
    {
        this.OnClosePanel(0f);
        Singleton<ServerConnection>.Instance.LeaveRoom();
    }

    private void OnRoomTypeCallback()
    {
        // Looks up the scene config for roomType, then turns its scene_team key into display text
        // through wordStock.
        this._onlookerView.m_map.text = ConfigManager.wordStock.GetString(ConfigManager.scenelManager.dic[RoomManager.Instance.roomType].scene_team);
    }

    private void OnRoomStateCallback()
    {
        // roomState is false only for enRoomState.ready.
        bool roomState = true;
        if (RoomManager.Instance.roomState == enRoomState.ready)
        {
            roomState = false;
        }

        // Children named in the exclusion list, such as the prompts, black layer, camera buttons
        // and the right-side swipe area, are never changed here. For example, in ready every other
        // child gets alpha 0 and no touch, except "map", which gets alpha 1.
        for (int i = 0; i < this._onlookerView.numChildren; i++)
        {
            if (this._onlookerView.GetChildAt(i).name != "font_tishi2" && this._onlookerView.GetChildAt(i).name != "black" && this._onlookerView.GetChildAt(i).name != "font_tishi"
                && this._onlookerView.GetChildAt(i).name != "game_ban_tv" && this._onlookerView.GetChildAt(i).name != "game_ban_tv2" && this._onlookerView.GetChildAt(i).name != "game_main_right02"
                && this._onlookerView.GetChildAt(i).name != "game_jt_up" && this._onlookerView.GetChildAt(i).name != "game_jt_down")
            {
                this._onlookerView.GetChildAt(i).alpha = (float)(roomState ? 1 : 0);
                this._onlookerView.GetChildAt(i).touchable = roomState;

                if (this._onlookerView.GetChildAt(i).name == "map")
                {
                    this._onlookerView.GetChildAt(i).alpha = (float)(roomState ? 0 : 1);
                }
            }
        }
        // The back button is handled after the loop, so its visibility, alpha and touchable are
        // set here whatever the loop did to it.
        if (!roomState)
        {
            this._onlookerView.m_common_back_button.visible = true;
            this._onlookerView.m_common_back_button.alpha = 1f;
            this._onlookerView.m_common_back_button.touchable = true;
            this._onlookerView.m_common_back_button.onClick.Add(this.BtExitCallback);
        }
        else
        {
            this._onlookerView.m_common_back_button.visible = false;
        }
    }
}
