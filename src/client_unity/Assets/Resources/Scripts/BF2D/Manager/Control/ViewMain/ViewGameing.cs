/*
 * Runs the in-match HUD as a FairyGUI panel: it turns joystick, swipe, tap and editor keyboard
 * input into player commands and keeps timer, team counts, HP pips, boss status and queued prompts
 * in step with RoomManager. ViewInit wires every gesture, server and RoomManager listener, starts
 * the countdown coroutine and sets up the mode-specific widgets; Close removes those same
 * listeners. Update runs each frame: it pulls prompts from the RoomPrompt queues, re-sends the
 * held move and rotate directions at a fixed interval, and counts down the boss attack bar. Shared
 * fields such as _timer, _moving/_roting, _touchMove and _canAttakc carry state between the event
 * callbacks and the per-frame loop.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;
using FairyGUI;
using torvatra.Game;
using System;

/// <summary>
/// HUD panel for an active match; its input handlers issue Move, Rotate, Jump, Squat, CameraMove
/// and Attack commands against RoomManager.Instance.gamePlayer.
/// </summary>
public class ViewGameing : BasePanelManager
{
    #region UI字段

    #region Public字段

    public TORVATRAJoystickModule _joystickMove;
    public MultipointSwipeGesture _swipeGesture;
    public GComponent _comMove;
    public GComponent _comRotate;
    public GButton _btJump;

    #endregion

    #region Protected字段

    protected GTextField _timeText;
    protected GImage _itemCDBlack;
    protected con_game_team_1 _numberOfPlayerLeft;
    protected con_game_team_1 _numberOfPlayerRight;
    protected con_game_ban_tx_1 _hpBar;
    protected GTextField _promptUpText;
    protected GTextField _promptDownText;
    protected GImage _promptUpBg;
    protected GImage _promptDownBg;
    protected GButton _btFace;
    protected con_game_main_bq _viewFace;
    protected con_game_ban_talk _viewChat;
    protected GGraph _black;
    protected GButton _btPlayer;
    protected con_game_ban_yonghu _viewPlayer;
    protected con_game_boss_main _gameCommond;
    private con_game_boss_hp_2[] _bossHps;
    #endregion

    #endregion

    #region 事件
    /// <summary>
    /// Raised by OnSwipeEnd when a camera swipe stops.
    /// </summary>
    public FreeEventListener rightJoystickMoveEnd = new FreeEventListener();
    /// <summary>
    /// Raised by BtMoveJoystickEnd when the move joystick is released.
    /// </summary>
    public FreeEventListener leftJoystickMoveEnd = new FreeEventListener();
    public FreeEventListener jumpClick = new FreeEventListener();
    /// <summary>
    /// Raised with 1 when a tap attacks another player and 0 when it attacks any other attackable
    /// object.
    /// </summary>
    public FreeEventListener attackClick = new FreeEventListener();
    #endregion

    #region 私有变量

    /// <summary>
    /// True between the first joystick move and its release; while set, Update re-sends
    /// _lastMoveDirRecord every _moveSendCD seconds.
    /// </summary>
    private bool _moving;
    /// <summary>
    /// True while a swipe is rotating the view; while set, Update re-sends _lastRotateDirRecord
    /// every _rotateSendCD seconds.
    /// </summary>
    private bool _roting;
    /// <summary>
    /// Room countdown in seconds as read from ServerConnection.GetRoomCountDown.
    /// </summary>
    protected long _timer;
    /// <summary>
    /// Latches once the half-time prompt has been queued, so TimeUpdate queues it only once.
    /// </summary>
    protected bool t_100Prompt;
    private Vector3 _lastMoveDirRecord;
    private Vector3 _lastRotateDirRecord;
    /// <summary>
    /// Current crouch value toggled between 0 and 1; starting at 1 means the first toggle sends 0.
    /// </summary>
    private int squatState = 1;
    private float _moveSendCD = 0.5f;
    private float _rotateSendCD = 0.5f;
    /// <summary>
    /// Starts at 10, above the 0.5 s send interval, so the first Update after movement begins
    /// re-sends at once; BtMoveJoystickEnd resets it to 10 for the same reason.
    /// </summary>
    private float _moveSendTimer = 10;
    private float _rotateSendTimer = 10;
    private float bossAtkCd = 0;
    /// <summary>
    /// Screen position recorded by OnStartAttack; OnAttack drops the tap if the finger ends more
    /// than 5 units away from it.
    /// </summary>
    private Vector2 _touchPos = Vector2.zero;
    /// <summary>
    /// Objects hidden in ViewInit when the game model is Teach.
    /// </summary>
    protected List<GObject> _teachHide = new List<GObject>();

    /// <summary>
    /// Set by any swipe move so the touch-end that finishes the swipe is taken as a drag, not an
    /// attack tap; OnAttack clears it.
    /// </summary>
    private bool _touchMove;
    /// <summary>
    /// Looping countdown sound created by UpdateTime in the last ten seconds; destroyed when the
    /// countdown leaves that range or the panel closes.
    /// </summary>
    private GameObject _down10;
    /// <summary>
    /// Set by OnStartAttack only when the touch began off the UI or on the swipe area; OnAttack
    /// does nothing unless it is true.
    /// </summary>
    private bool _canAttakc;
    #endregion

    #region 公有方法
    public ViewGameing() { 
        
    }

    /// <summary>
    /// Returns false only in the result state when a gaming-state record exists, which stops Update
    /// from showing new queued prompts on the result screen.
    /// </summary>
    private bool HasRoomPrompt()
    {
        if (RoomManager.Instance.roomState == enRoomState.result && RoomManager.Instance.mainPlayerState_gameingRecord != enInGamePlayerState.none)
        {
            return false;
        }
        else
        {
            return true;
        }
    }

    /// <summary>
    /// This panel supplies no package data of its own.
    /// </summary>
    protected override PackageDat package
    {
        get
        {
            return null;
        }
    }

    /// <summary>
    /// Wires all input, server and RoomManager listeners and sets the widgets for the current game
    /// model; every listener added here has a matching removal in Close.
    /// </summary>
    protected override void ViewInit()
    {
        _promptUpText.text = string.Empty;
        _promptUpBg.visible = false;

        _promptDownText.text = string.Empty;
        _promptDownBg.visible = false;

        // Swipe moves rotate the view; OnSwipeEnd stops rotation and also fires
        // rightJoystickMoveEnd.
        _swipeGesture.onMove.Add(OnSwipeMove);
        _swipeGesture.onEnd.Add(OnSwipeEnd);

        _joystickMove.AddMoveEvent(BtMoveJoystickMove);
        _joystickMove.AddEndEvent(BtMoveJoystickEnd);
        

        _viewChat.m_game_button_news.onClick.Add(BtChatCallback);
        _viewChat.m_game_button_small.onClick.Add(BtChatCloseCallback);
        _black.onClick.Add(BtBlackCallback);
        _black.visible = false;
        // The server's room-time event refreshes _timer via TimeChange; the coroutine below polls
        // the countdown every 0.3 s while it stays positive.
        Singleton<ServerConnection>.Instance.AddRoomTimeEvent(TimeChange);
        this.StartCoroutine(UpdateTime());


        // _btFace may be null; this null check, repeated wherever _viewFace is touched, keeps the
        // face panel code optional.
        if (_btFace != null)
        {
            _viewFace.visible = false;
            _btFace.onClick.Add(BtChatFaceCallback);
        }

        _viewPlayer.visible = false;
        _btPlayer.onClick.Add(BtPlayerCallback);

        _gameCommond.visible = false;
        // Collects the nine boss HP pip components in order, so index i stands for pip i in
        // OnBossHpCallback.
        _bossHps = new con_game_boss_hp_2[]{
                   _gameCommond.m_game_boss_hp_main.m_game_boss_hp.m_game_boss_hp_1.m_game_boss_hp_2_1,
                   _gameCommond.m_game_boss_hp_main.m_game_boss_hp.m_game_boss_hp_1.m_game_boss_hp_2_2,
                   _gameCommond.m_game_boss_hp_main.m_game_boss_hp.m_game_boss_hp_1.m_game_boss_hp_2_3,
                   _gameCommond.m_game_boss_hp_main.m_game_boss_hp.m_game_boss_hp_1.m_game_boss_hp_2_4,
                   _gameCommond.m_game_boss_hp_main.m_game_boss_hp.m_game_boss_hp_1.m_game_boss_hp_2_5,
                   _gameCommond.m_game_boss_hp_main.m_game_boss_hp.m_game_boss_hp_1.m_game_boss_hp_2_6,
                   _gameCommond.m_game_boss_hp_main.m_game_boss_hp.m_game_boss_hp_1.m_game_boss_hp_2_7,
                   _gameCommond.m_game_boss_hp_main.m_game_boss_hp.m_game_boss_hp_1.m_game_boss_hp_2_8,
                   _gameCommond.m_game_boss_hp_main.m_game_boss_hp.m_game_boss_hp_1.m_game_boss_hp_2_9
                    };

        // Teach hides the _teachHide objects; Boss shows the command panel with its HP section;
        // Team hides the two player-count widgets and shows only the score section. Other models
        // leave the defaults alone.
        switch(RoomDatRecorder.Instance.gameModel) { 
            case GameModel.Teach:
                for (int i = 0; i < _teachHide.Count; i++)
                {
                    _teachHide[i].visible = false;
                }
                break;
            case GameModel.Boss:
                ShowCommond();             
                SetCommond(GamingCommondUI.Boss, true);               
                break;
            case GameModel.Team:
                _numberOfPlayerLeft.visible = false;
                _numberOfPlayerRight.visible = false;
                ShowCommond();            
                SetCommond(GamingCommondUI.TeamScores, true);
                SetCommond(GamingCommondUI.TeamRevive, false);
                SetCommond(GamingCommondUI.TeamSettle, false);
                break;
        }

        RoomManager.numberOfHiderListener.AddListener(PlayerCountUpdate, true);
        RoomManager.numberOfFinderListener.AddListener(PlayerCountUpdate, true);
        RoomManager.Instance.gamePlayer.hpChangeListener.AddListener(HpChange, true);
        RoomManager.bossHp.AddListener(OnBossHpCallback, true);
        RoomManager.bossCharge.AddListener(OnBossChargeCallback, true);
        RoomManager.actStateListener.AddListener(OnMainActChangeCallback, true);
        RoomManager.roomStateListener.AddListener(RoomStateCallback, true);
    }

    /// <summary>
    /// Releases any held joystick touch and stops swipe rotation; ResetInput re-enables only the
    /// swipe, since the joystick itself is never disabled here.
    /// </summary>
    public void BanInput()
    {
        _joystickMove.EndTouch();
        _swipeGesture.Enable(false);
    }

    public void ResetInput()
    {
        _swipeGesture.Enable(true);
    }

    /// <summary>
    /// Adds or removes OnAttack as a stage touch-end handler; tapping acts only while this is
    /// enabled and OnStartAttack has armed the touch.
    /// </summary>
    public void EnableAtk(bool p_enable)
    {
        if (p_enable)
        {
            FairyGUI.Stage.inst.onTouchEnd.Add(OnAttack);
        }
        else
        {
            FairyGUI.Stage.inst.onTouchEnd.Remove(OnAttack);
        }

    }

    /// <summary>
    /// Shows the command panel and selects controller page 0 for Team and 1 for Boss; any other
    /// model keeps page 0.
    /// </summary>
    public void ShowCommond()
    {
        _gameCommond.visible = true;

        int model = 0;
        switch (RoomDatRecorder.Instance.gameModel)
        {
            case GameModel.Team:
                model = 0;
                break;
            case GameModel.Boss:
                model = 1;
                break;
        }
        _gameCommond.m_c1.selectedIndex = model;
    }

    /// <summary>
    /// Shows or hides one section of the command panel: Boss maps to the HP block, TeamScores to
    /// the versus block, TeamRevive to the revive block, and TeamSettle to the settlement block.
    /// </summary>
    public void SetCommond(GamingCommondUI p_ui, bool p_value)
    {
        switch (p_ui)
        {
            case GamingCommondUI.Boss:
                _gameCommond.m_game_boss_hp_main.visible = p_value;
                break;
            case GamingCommondUI.TeamScores:
                _gameCommond.m_game_boss_vs_main.visible = p_value;
                break;
            case GamingCommondUI.TeamRevive:
                _gameCommond.m_game_boss_fuhuo_main.visible = p_value;
                break;
            case GamingCommondUI.TeamSettle:
                _gameCommond.m_game_boss_jiesuan_main.visible = p_value;
                break;
        }
    }

    /// <summary>
    /// Maps Game package items to these extension classes so FairyGUI creates them as those types;
    /// this only affects objects created after the call.
    /// </summary>
    protected override void ExtendInit()
    {
        UIObjectFactory.SetPackageItemExtension(UIPackage.GetItemURL("Game", "game_ban_talk"), typeof(ViewChat));
        UIObjectFactory.SetPackageItemExtension(UIPackage.GetItemURL("Game", "game_main_bq"), typeof(ViewGameingFace));
        UIObjectFactory.SetPackageItemExtension(UIPackage.GetItemURL("Game", "game_ban_yonghu"), typeof(ViewPlayerList));
        UIObjectFactory.SetPackageItemExtension(UIPackage.GetItemURL("Game", "game_ban_tx"), typeof(ViewNameAndLv));
        UIObjectFactory.SetPackageItemExtension(UIPackage.GetItemURL("Game", "game_boss_main"), typeof(ViewGameCommondExp));
    }

    /// <summary>
    /// Unhooks everything ViewInit registered so no callback runs against this panel once it is
    /// closed, then destroys any countdown sound still playing.
    /// </summary>
    protected override void Close()
    {
        _swipeGesture.Enable(false);       
        _swipeGesture.onMove.Remove(OnSwipeMove);
        _swipeGesture.onEnd.Remove(OnSwipeEnd);
        _swipeGesture.Enable(false);

        _joystickMove.RemoveMoveEvent(BtMoveJoystickMove);
        _joystickMove.RemoveEndEvent(BtMoveJoystickEnd);
        Singleton<ServerConnection>.Instance.RemoveRoomTimeEvent(TimeChange);

        RoomManager.numberOfHiderListener.RemoveListener(PlayerCountUpdate);
        RoomManager.numberOfFinderListener.RemoveListener(PlayerCountUpdate);
        RoomManager.Instance.gamePlayer.hpChangeListener.RemoveListener(HpChange);
        RoomManager.bossHp.RemoveListener(OnBossHpCallback);
        RoomManager.bossCharge.RemoveListener(OnBossChargeCallback);
        RoomManager.actStateListener.RemoveListener(OnMainActChangeCallback);
        RoomManager.roomStateListener.RemoveListener(RoomStateCallback);

        if (_down10)
        {
            Destroy(_down10);
        }
    }
    #endregion
    #region 基类
    /// <summary>
    /// Empty hook that subclasses can override to show a hider prompt for a duration and model id.
    /// </summary>
    public virtual void ShowHiderPrompt(int p_durationTime, int p_modelId)
    {

    }
    #endregion

    #region 私有方法
    /// <summary>
    /// In the find state, writes the countdown to _timeText and, the first time it drops to half of
    /// the mode's gametime_max, queues prompt tip_23 with that half value: with a max of 300 it
    /// fires once at 150 or below. In the over state it shows 0.
    /// </summary>
    private void TimeUpdate()
    {
        if (RoomManager.Instance.roomState == enRoomState.find)
        {
            if (_timer <= ConfigManager.playerAssignmentMananger.GetValue(RoomDatRecorder.Instance.gameModel).gametime_max / 2 && !t_100Prompt)
            {
                t_100Prompt = true;
                RoomPrompt.Instance.AddPrompt(0, "tip_23", string.Format(ConfigManager.wordStock.GetString("tip_23"), ConfigManager.playerAssignmentMananger.GetValue(RoomDatRecorder.Instance.gameModel).gametime_max / 2));
            }
            _timeText.text = _timer.ToString();
        }
        else if(RoomManager.Instance.roomState == enRoomState.over){
            _timeText.text = "0";
        }
    }

    /// <summary>
    /// Runs every 0.3 s for the panel's lifetime. The loop starts the countdown sound at 10 s or
    /// less in find, destroys it once outside 1..10 s or outside find, and refreshes _timer only
    /// while it is above zero. A zero _timer is left for TimeChange to raise again from the server
    /// event.
    /// </summary>
    private IEnumerator UpdateTime()
    {
        while (true)
        {          
            if ( _timer <= 10 &&  RoomManager.Instance.roomState == enRoomState.find && _down10 == null)
            {
                _down10 = AudioBuilder.Instance.Build("Sound_ui_07", true);
            }

            if (_timer <= 0 || _timer > 10 || RoomManager.Instance.roomState != enRoomState.find )
            {
                if (_down10)
                {
                    Destroy(_down10);
                }
            }

            if (_timer > 0)
            {
                _timer = Singleton<ServerConnection>.Instance.GetRoomCountDown();
                TimeUpdate();

                // Starts burst mode once, when in find and the remaining time drops below the
                // mode's ragetime_seek; the bursting flag stops repeat calls.
                if (!RoomManager.Instance.bursting && RoomManager.Instance.roomState == enRoomState.find && _timer < ConfigManager.playerAssignmentMananger.GetValue(RoomDatRecorder.Instance.gameModel).ragetime_seek)
                {
                    RoomManager.Instance.StartBurst();
                }
            }
            yield return new WaitForSeconds(0.3f);
        }
    }

    /// <summary>
    /// Treats child e as HP pip e: it is visible when e &lt; max and shows controller page 0 when e
    /// &lt; current, page 1 otherwise. With 8 children, max 5 and current 3, pips 0-4 are visible,
    /// 5-7 hidden, 0-2 on page 0 and 3-7 on page 1. Each child is cast to con_game_hp_new, and
    /// properties are written only when they change.
    /// </summary>
    private void SetHp(con_game_ban_tx_1 p_hpCom, int p_curHp, int p_maxHp)
    {
        if (p_hpCom == null)
        {
            return;
        }
        for (int e = 0; e < p_hpCom.numChildren; e++)
        {
            if (e < p_maxHp)
            {
                if (p_hpCom.GetChildAt(e).visible == false)
                {
                    p_hpCom.GetChildAt(e).visible = true;
                }
            }
            else
            {
                if (p_hpCom.GetChildAt(e).visible == true)
                {
                    p_hpCom.GetChildAt(e).visible = false;
                }
            }

            if (e < p_curHp)
            {
                if ((p_hpCom.GetChildAt(e) as con_game_hp_new).m_c1.selectedIndex == 1)
                {
                    (p_hpCom.GetChildAt(e) as con_game_hp_new).m_c1.selectedIndex = 0;
                }
            }
            else
            {
                if ((p_hpCom.GetChildAt(e) as con_game_hp_new).m_c1.selectedIndex == 0)
                {
                    (p_hpCom.GetChildAt(e) as con_game_hp_new).m_c1.selectedIndex = 1;
                }
            }
        }
    }

    /// <summary>
    /// Hides the face button during the hide state and shows it in every other state.
    /// </summary>
    private void RoomStateCallback()
    {
        if (_btFace != null)
        {
            _btFace.visible = RoomManager.Instance.roomState == enRoomState.hide ? false : true;
        }
    }

    /// <summary>
    /// Pulls the server countdown and redraws the timer at once only when it has reached zero or
    /// below; positive values are drawn by the coroutine's next pass.
    /// </summary>
    private void TimeChange()
    {
        _timer = Singleton<ServerConnection>.Instance.GetRoomCountDown();
        if (_timer <= 0)
        {
            TimeUpdate();
        }
    }
    #region 玩家数量
    /// <summary>
    /// The left widget always shows the local player's side: hider count when the local player is
    /// hiding, finder count otherwise, with the other side on the right.
    /// </summary>
    private void PlayerCountUpdate()
    {
        if (RoomManager.Instance.mainPlayerState == enInGamePlayerState.hide)
        {
               
                _numberOfPlayerLeft.m_font_num_01.text = RoomManager.Instance.numberOfHider.ToString();
                _numberOfPlayerRight.m_font_num_01.text = RoomManager.Instance.numberOfFinder.ToString();
           
            
        }
        else
        {
            _numberOfPlayerLeft.m_font_num_01.text = RoomManager.Instance.numberOfFinder.ToString();
            _numberOfPlayerRight.m_font_num_01.text = RoomManager.Instance.numberOfHider.ToString();
        }
    }

    /// <summary>
    /// Swaps the two team icons to match the local player's side, then refreshes the counts so
    /// icons and numbers stay paired.
    /// </summary>
    private void OnMainActChangeCallback()
    {
        if (RoomManager.Instance.mainPlayerState == enInGamePlayerState.hide)
        {
            _numberOfPlayerRight.m_zzq_team.url = UIPackage.GetItemURL("Game", "game_xzz_02");
            _numberOfPlayerLeft.m_zzq_team.url = UIPackage.GetItemURL("Game", "game_ycz_02");
            
        }
        else
        {
            _numberOfPlayerLeft.m_zzq_team.url = UIPackage.GetItemURL("Game", "game_xzz_02");
            _numberOfPlayerRight.m_zzq_team.url = UIPackage.GetItemURL("Game", "game_ycz_02");
            
        }
        PlayerCountUpdate();
    }
    #endregion

    #region hp
    private void HpChange()
    {
        SetHp(_hpBar, RoomManager.Instance.gamePlayer.hp, RoomManager.Instance.gamePlayer.maxHp);
    }
    #endregion

    #region boss
    /// <summary>
    /// A missing boss counts as 0 HP and hides the HP block. Otherwise the boss_hp constant sets
    /// how many of the nine pips are visible, and pips below the current HP show page 1. With
    /// boss_hp 6 and hp 4, pips 0-5 are visible, 6-8 hidden, and 0-3 filled.
    /// </summary>
    private void OnBossHpCallback()
    {
        int hp = 0;
        if (RoomManager.Instance.boss)
        {
            hp = RoomManager.Instance.boss.hp;
        }
        if (hp <= 0)
        {
            if (_gameCommond.m_game_boss_hp_main.visible)
            {
                _gameCommond.m_game_boss_hp_main.visible = false;
            }
        }
        else
        {
            if (!_gameCommond.m_game_boss_hp_main.visible)
            {
                _gameCommond.m_game_boss_hp_main.visible = true;
            }
            int phyMaxHp = ConfigManager.constantManager.GetValue(FunctionName.boss_hp);
            for (int i = 0; i < _bossHps.Length; i++)
            {
                _bossHps[i].visible = i < phyMaxHp ? true : false;
                _bossHps[i].m_c1.selectedIndex = i < hp ? 1 : 0;
            }
        }
    }

    /// <summary>
    /// On the switch into charging, it starts the attack countdown at boss_attack_time, fills the
    /// bar to 100 and shows the attack widgets; when charging stops it zeroes the countdown and
    /// hides them. The m_font_gongji visibility check makes repeated calls in the same state do
    /// nothing, so an ongoing countdown is not restarted.
    /// </summary>
    private void OnBossChargeCallback()
    {
        if (!RoomManager.Instance.boss)
        {
            return;
        }

        if (RoomManager.Instance.boss.charge)
        {
            if (!_gameCommond.m_game_boss_hp_main.m_game_boss_hp.m_font_gongji.visible)
            {
                bossAtkCd = ConfigManager.constantManager.GetValue(FunctionName.boss_attack_time);
                _gameCommond.m_game_boss_hp_main.m_game_boss_hp.m_game_boss_jntiao.value = 100;
                _gameCommond.m_game_boss_hp_main.m_game_boss_hp.m_font_gongji.visible = true;
                _gameCommond.m_game_boss_hp_main.m_game_boss_hp.m_game_boss_jntiao.visible = true;
                _gameCommond.m_game_boss_hp_main.m_game_boss_hp.m_font_miao.visible = true;
                _gameCommond.m_game_boss_hp_main.m_game_boss_hp.m_font_num.visible = true;
            }
        }
        else
        {
            if (_gameCommond.m_game_boss_hp_main.m_game_boss_hp.m_font_gongji.visible)
            {
                bossAtkCd = 0;
                _gameCommond.m_game_boss_hp_main.m_game_boss_hp.m_font_gongji.visible = false;
                _gameCommond.m_game_boss_hp_main.m_game_boss_hp.m_game_boss_jntiao.visible = false;
                _gameCommond.m_game_boss_hp_main.m_game_boss_hp.m_font_miao.visible = false;
                _gameCommond.m_game_boss_hp_main.m_game_boss_hp.m_font_num.visible = false;
            }
        }
    }
    #endregion

    #region 操作

    #region 移动
    /// <summary>
    /// Applies the direction right away with the flag false and records it so Update can re-send it
    /// with the flag true every _moveSendCD seconds.
    /// </summary>
    protected void BtMoveJoystickMove(Vector3 p_direction)
    {
        _moving = true;
        _lastMoveDirRecord = p_direction;
        new MoveCommand(RoomManager.Instance.gamePlayer, p_direction, false).Execute();
    }

    /// <summary>
    /// Stops the periodic re-send, sends a zero direction with the flag true, and notifies
    /// leftJoystickMoveEnd listeners.
    /// </summary>
    public void BtMoveJoystickEnd()
    {
       _moving = false;
        _moveSendTimer = 10;
        new MoveCommand(RoomManager.Instance.gamePlayer, Vector3.zero, true).Execute();
        leftJoystickMoveEnd.SendEvent();
    }
    #endregion

    #region 视觉
    /// <summary>
    /// Each move reschedules OnSwipeEnd for 0.1 s later, so rotation ends on its own once the swipe
    /// pauses for that long. Horizontal delta drives dir.y and vertical delta drives dir.x, which
    /// is halved: a delta of (7.4, -3.2) gives y 7 and x round(-3.2) × 0.5 = -1.5.
    /// </summary>
    protected void OnSwipeMove(EventContext context)
    {
        if (IsInvokingFunc(OnSwipeEnd))
        {
            CancelInvokeFunc(OnSwipeEnd);
        }
        InvokeFunc(OnSwipeEnd, 0.1f);
        _roting = true;
        FairyGUI.MultipointSwipeGesture g = (FairyGUI.MultipointSwipeGesture)context.sender;
        Vector3 dir;
        dir = new Vector3();
        dir.y = Mathf.Round(g.delta.x);
        dir.x = Mathf.Round(g.delta.y);

       // Marks this touch as a drag so the touch-end that follows is not read as an attack tap.
       if (!_touchMove)
        {
            _touchMove = true;
        }

        dir.x *= 0.5f;
        _lastRotateDirRecord = dir;
        new RotateCommand(RoomManager.Instance.gamePlayer, _lastRotateDirRecord, false).Execute();
    }

    /// <summary>
    /// Cancels any pending scheduled call to itself, stops the periodic rotate re-send, sends a
    /// zero rotation with the flag true and fires rightJoystickMoveEnd.
    /// </summary>
    public void OnSwipeEnd()
    {
        if (IsInvokingFunc(OnSwipeEnd))
        {
            CancelInvokeFunc(OnSwipeEnd);
        }
        _roting = false;
        _rotateSendTimer = 10;
        new RotateCommand(RoomManager.Instance.gamePlayer, Vector3.zero, true).Execute();
        rightJoystickMoveEnd.SendEvent();
    }
    #endregion

    #region 镜头高度
    /// <summary>
    /// Camera height buttons send up, down or zero; the zero command stops a height change that is
    /// in progress.
    /// </summary>
    protected void BtCameraUp(EventContext p_context)
    {
        new CameraMoveCommand(RoomManager.Instance.gamePlayer, Vector3.up).Execute();
    }

    protected void BtCameraDown(EventContext p_context)
    {
        new CameraMoveCommand(RoomManager.Instance.gamePlayer, Vector3.down).Execute();
    }

    protected void BtCameraHeightStop(EventContext p_context)
    {
        new CameraMoveCommand(RoomManager.Instance.gamePlayer, Vector3.zero).Execute();
    }
    #endregion

    #region 跳
    /// <summary>
    /// Plays the button sound, issues a jump and notifies jumpClick listeners.
    /// </summary>
    protected void BtJump(EventContext p_context)
    {
        AudioBuilder.Instance.Build("Sound_button_03", false);
        new JumpCommand(RoomManager.Instance.gamePlayer).Execute();
        jumpClick.SendEvent();
    }
    #endregion
    #region 蹲
    /// <summary>
    /// Flips squatState between 0 and 1 and sends the new value; the V key in KeyCtrl shares the
    /// same field, so both inputs stay in step.
    /// </summary>
    protected void BtSquat(EventContext p_context)
    {
        AudioBuilder.Instance.Build("Sound_button_04", false);
        squatState = squatState == 0 ? 1 : 0;
        new SquatCommand(RoomManager.Instance.gamePlayer, squatState).Execute();
    }
    #endregion
    #region 攻击
    /// <summary>
    /// Arms an attack only when the touch begins off the UI or on the swipe area, and remembers
    /// where it began.
    /// </summary>
    protected void OnStartAttack()
    {
        _canAttakc = false;
        if (!Stage.isTouchOnUI || (Stage.inst.touchTarget == _swipeGesture.host.displayObject))
        {
            _touchPos = FairyGUI.Stage.inst.touchPosition;
            _canAttakc = true; 
        }
    }
   
    /// <summary>
    /// Turns a short tap into an attack after a series of early exits: a touch that was a swipe, an
    /// unarmed touch, or one that moved more than 5 units is dropped. Taps inside four
    /// screen-fraction zones are also ignored.
    /// </summary>
    protected void OnAttack()
    {
        if (_touchMove)
        {
            _touchMove = false;
            return;
        }
        if (!_canAttakc)
        {
            return;
        }

        if ((Vector2.Distance(_touchPos, Stage.inst.touchPosition) > 5))
        {
            return;
        }

        if (!Stage.isTouchOnUI || (Stage.inst.touchTarget == _swipeGesture.host.displayObject))
        {
            // Each zone is a fraction of the screen size in stage coordinates, where y grows
            // downward; on a 1000×800 screen the first zone is x > 545.8 with y > 657.5.
            if (Stage.inst.touchPosition.x > Screen.width * 0.54577464f)
            {
                if (Stage.inst.touchPosition.y > Screen.height * 0.821875f)
                {
                    return;
                }
            }
            if (Stage.inst.touchPosition.x < Screen.width * 0.25088027f)
            {
                if (Stage.inst.touchPosition.y > Screen.height * 0.59375f)
                {
                    return;
                }
            }
            if (Stage.inst.touchPosition.x > Screen.width * 0.8855634f)
            {
                if (Stage.inst.touchPosition.y < Screen.height * 0.765625f)
                {
                    return;
                }
            }
            if (Stage.inst.touchPosition.x > Screen.width * 0.77112675f)
            {
                if (Stage.inst.touchPosition.y > Screen.height * 0.59375f)
                {
                    return;
                }
            }

            RaycastHit hit;

            // Stage y runs top-down while Unity screen y runs bottom-up, so y is flipped before
            // the camera ray is built.
            Ray ray = Camera.main.ScreenPointToRay(new Vector2(Stage.inst.touchPosition.x, Screen.height - Stage.inst.touchPosition.y));

            if (Physics.Raycast(ray, out hit))
            {
                BaseObj tmpPC = hit.collider.GetComponentInParent<BaseObj>();
                if (tmpPC == null)
                {
                    NGUIDebug.Log(hit.collider.name + "不存在BaseObj组件");
                    return;
                }
                // The hit object counts as a target only if its objID has a hide-item config entry
                // whose condition_hit is non-zero.
                if (tmpPC != null && ConfigManager.hideItemManager.GetItemById(tmpPC.myData.objID) != null &&  ConfigManager.hideItemManager.GetItemById(tmpPC.myData.objID).condition_hit != 0)
                {
                    // Range is measured from the player to the exact hit point, not to the
                    // object's centre; a target out of range shows the tip_62 prompt.
                    if ((Vector3.Distance(RoomManager.Instance.gamePlayer.mTransform.position, hit.point) < RoomManager.Instance.gamePlayer.atkDistance))
                    {
                        // Player hits send that player's uid; anything else sends -1 with the
                        // collider and hit point.
                        if (hit.collider.GetComponentInParent<GamePlayer>() != null)
                        {
                            attackClick.SendEvent(1);
                            new AttackCommand(RoomManager.Instance.gamePlayer, hit.collider.GetComponentInParent<GamePlayer>().uid, hit.collider.gameObject, hit.point).Execute();
                        }

                        else
                        {
                            attackClick.SendEvent(0);
                            new AttackCommand(RoomManager.Instance.gamePlayer, -1, hit.collider.gameObject, hit.point).Execute();

                            // In Teach mode, hitting a non-player object costs the local player
                            // one HP through the same HpDatCallback path server updates use.
                            if (RoomDatRecorder.Instance.gameModel == GameModel.Teach)
                            {
                                RoomManager.Instance.HpDatCallback(LoginManager.Uid, RoomManager.Instance.PlayersPool()[LoginManager.Uid].hp -1);
                            }
                        }
                    }
                    else
                    {
                        BasePanelManager.CreatePanel<ViewGamePrompt>("GamePrompt",true).Init(ConfigManager.wordStock.GetString("tip_62"));                    
                    }
                }
                else
                {
                    NGUIDebug.Log( "目标不可攻击");
                }
            }
        }
    }
    #endregion 
    #region 退出房间
    /// <summary>
    /// Plays the button sound and opens the settings panel in its in-game form.
    /// </summary>
    protected void OnLeaveRoom()
    {
        AudioBuilder.Instance.Build("Sound_button_02", false);
        BasePanelManager.CreatePanel<ViewSet>("ViewSet", true).InMainMenu(false);
      
    }
    #endregion
    #endregion

    #region 表情和玩家列表
    /// <summary>
    /// _black is a full-screen mask shown while the chat, face or player panel is open; clicking it
    /// closes the face and player panels, returns chat to page 0 and hides itself.
    /// </summary>
    private void BtBlackCallback()
    {
        if (_btFace != null)
        {
            _viewFace.visible = false;
        }

        _viewPlayer.visible = false;
        _viewChat.m_c1.selectedIndex = 0;
        _black.visible = false;
    }

    public void ClearBlack()
    {
        _black.visible = false;
    }

    private void BtChatCloseCallback()
    {
        _black.visible = false;
    }

    /// <summary>
    /// Opening chat shows the mask and closes the face and player panels, so only one overlay is
    /// open at a time.
    /// </summary>
    private void BtChatCallback()
    {
        _black.visible = true;

        if (_btFace != null)
        {
            _viewFace.visible = false;
        }

        _viewPlayer.visible = false;
    }

    /// <summary>
    /// Toggles the face panel, closes the player list and chat, and matches the mask to the face
    /// panel's new visibility.
    /// </summary>
    protected void BtChatFaceCallback(EventContext p_context)
    {
        _viewFace.visible = !_viewFace.visible;
        _viewPlayer.visible = false;
        _viewChat.m_c1.selectedIndex = 0;

        _black.visible = _viewFace.visible;
    }

    /// <summary>
    /// Toggles the player list, closing the face panel and chat, and matches the mask to the list's
    /// visibility.
    /// </summary>
    private void BtPlayerCallback(EventContext p_context)
    {
        _viewPlayer.visible = !_viewPlayer.visible; ;

        if (_btFace != null)
        {
            _viewFace.visible = false;
        }
        _viewChat.m_c1.selectedIndex = 0;
        _black.visible = _viewPlayer.visible;
    }
    #endregion

    #region 提示
    /// <summary>
    /// The shown prompt stays at index 0 of promptsUp while on screen. A non-zero showTime hides it
    /// after that many seconds; zero keeps it up and records it as the current prompt, which Update
    /// removes once the room state no longer matches.
    /// </summary>
    private void ShowPrompt_up(PromptDat p_dat)
    {
        AudioBuilder.Instance.Build("Sound_ui_16", false);
        _promptUpText.color = p_dat.textColor;
        _promptUpText.strokeColor = p_dat.outlineColor;
        _promptUpText.text = p_dat.text;
        _promptUpBg.visible = true;

        if (p_dat.showTime != 0)
        {
            InvokeFunc(HidePrompt_up, p_dat.showTime);
        }
        else
        {
            RoomManager.Instance._curPromptUp = p_dat;
        }
    }

    /// <summary>
    /// Pops the head of promptsUp, the prompt now showing, and clears the display; an empty queue
    /// leaves everything as is.
    /// </summary>
    private void HidePrompt_up()
    {
        if(RoomPrompt.Instance.promptsUp.Count ==0)
        {
            return;
        }

        RoomPrompt.Instance.promptsUp.RemoveAt(0);

        RoomManager.Instance._curPromptUp = null;
        _promptUpText.text = string.Empty;
        _promptUpBg.visible = false;
        
    }

    /// <summary>
    /// Works like ShowPrompt_up for the lower line but plays no sound.
    /// </summary>
    private void ShowPrompt_down(PromptDat p_dat)
    {
        _promptDownText.color = p_dat.textColor;
        _promptDownText.strokeColor = p_dat.outlineColor;
        _promptDownText.text = p_dat.text;
        _promptDownBg.visible = true;

        if (p_dat.showTime != 0)
        {
            InvokeFunc(HidePrompt_down, p_dat.showTime);
        }
        else
        {
            RoomManager.Instance._curPromptDown = p_dat;
        }
    }

    /// <summary>
    /// Pops the head of promptsDown and clears the lower display; an empty queue leaves everything
    /// as is.
    /// </summary>
    private void HidePrompt_down()
    {
        if (RoomPrompt.Instance.promptsDown.Count == 0)
        {
            return;
        }

        RoomPrompt.Instance.promptsDown.RemoveAt(0);

        RoomManager.Instance._curPromptDown = null;
        _promptDownText.text = string.Empty;
        _promptDownBg.visible = false;
    }
    #endregion

    #region 私有方法
    /// <summary>
    /// A prompt is taken from the head of a queue only when its background is hidden, so each line
    /// shows one prompt at a time in queue order.
    /// </summary>
    private void Update()
    {
        if (!_promptUpBg.visible && HasRoomPrompt() && RoomPrompt.Instance.promptsUp.Count > 0)
        {
            ShowPrompt_up(RoomPrompt.Instance.promptsUp[0]);
        }

        if (!_promptDownBg.visible && HasRoomPrompt() && RoomPrompt.Instance.promptsDown.Count > 0)
        {
            ShowPrompt_down(RoomPrompt.Instance.promptsDown[0]);
        }

        if (RoomManager.Instance._curPromptUp != null)
        {
            bool stateCheck = true;
            // A persistent prompt stays while the room state equals showInState or is listed in
            // showInStates; otherwise it is hidden and popped.
            if (RoomManager.Instance._curPromptUp.showInStates != null && RoomManager.Instance._curPromptUp.showInStates.Contains(RoomManager.Instance.roomState))
            {
                stateCheck = false;
            }
           
            if (RoomManager.Instance.roomState != RoomManager.Instance._curPromptUp.showInState && stateCheck)
            {
                HidePrompt_up();
            }
        }

        if (RoomManager.Instance._curPromptDown != null)
        {
            bool stateCheck = true;
            if (RoomManager.Instance._curPromptDown.showInStates != null && RoomManager.Instance._curPromptDown.showInStates.Contains(RoomManager.Instance.roomState))
            {
                stateCheck = false;
            }

            if (RoomManager.Instance.roomState != RoomManager.Instance._curPromptDown.showInState && stateCheck)
            {
                HidePrompt_down();
            }
        }
        

        //攻击cd
        if (bossAtkCd > 0)
        {
            // The bar shows the share of attack time left, and the text shows whole seconds
            // truncated: with a total of 5 and 2.5 left, the bar reads 50 and the text 2.
            bossAtkCd -= Time.deltaTime;
            _gameCommond.m_game_boss_hp_main.m_game_boss_hp.m_game_boss_jntiao.value = (bossAtkCd / ConfigManager.constantManager.GetValue(FunctionName.boss_attack_time)) * 100;
            _gameCommond.m_game_boss_hp_main.m_game_boss_hp.m_font_num.text =((int)bossAtkCd).ToString();
        }

        //键盘
        KeyCtrl();
        // While the joystick is held, the last direction is re-sent every _moveSendCD seconds with
        // the flag true, on top of the per-move commands.
        if (_moving)
        {
            _moveSendTimer += Time.deltaTime;
            if (_moveSendTimer >= _moveSendCD)
            {
                _moveSendTimer = 0;
                new MoveCommand(RoomManager.Instance.gamePlayer, _lastMoveDirRecord, true).Execute();
            }
        }
        if (_roting)
        {
            _rotateSendTimer += Time.deltaTime;
            if (_rotateSendTimer >= _rotateSendCD)
            {
                _rotateSendTimer = 0;
                new RotateCommand(RoomManager.Instance.gamePlayer, _lastRotateDirRecord, true).Execute();
            }
        }

        // The item cooldown overlay drains by one fill unit per second until empty, so a full fill
        // of 1 clears in one second.
        if (_itemCDBlack != null && _itemCDBlack.fillAmount > 0)
        {
            _itemCDBlack.fillAmount -= Time.deltaTime;
        }
    }

    /// <summary>
    /// Keyboard controls used only in the editor: WASD moves, arrows rotate, keypad 1/2 changes
    /// camera height, Space jumps and V toggles crouch.
    /// </summary>
    protected void KeyCtrl()
    {
        if (!Application.isEditor)
        {
            return;
        }
        //移动
        if (Input.GetKeyDown(KeyCode.A))
        {
            new MoveCommand(RoomManager.Instance.gamePlayer, Vector3.left, true).Execute();
        }

        if (Input.GetKeyDown(KeyCode.D))
        {
            new MoveCommand(RoomManager.Instance.gamePlayer, Vector3.right, true).Execute();
            
        }

        if (Input.GetKeyDown(KeyCode.S))
        {             
            new MoveCommand(RoomManager.Instance.gamePlayer, Vector3.back, true).Execute();
        }

        if (Input.GetKeyDown(KeyCode.W))
        {
            new MoveCommand(RoomManager.Instance.gamePlayer, Vector3.forward, true).Execute();
        }

        // A zero move is sent only when the last of the four keys is released, so releasing one
        // key while another is held does not stop movement.
        if (Input.GetKeyUp(KeyCode.A) || Input.GetKeyUp(KeyCode.D) || Input.GetKeyUp(KeyCode.S) || Input.GetKeyUp(KeyCode.W))
        {
            if (!Input.GetKey(KeyCode.A) && !Input.GetKey(KeyCode.D) && !Input.GetKey(KeyCode.S) && !Input.GetKey(KeyCode.W))
            {
                new MoveCommand(RoomManager.Instance.gamePlayer, Vector3.zero, true).Execute();
            }
        }

        //视角
        if (Input.GetKeyDown(KeyCode.LeftArrow))
        {            
            new RotateCommand(RoomManager.Instance.gamePlayer, Vector3.down, true).Execute();
        }

        if (Input.GetKeyDown(KeyCode.RightArrow))
        {            
            new RotateCommand(RoomManager.Instance.gamePlayer, Vector3.up, true).Execute();
        }

        if (Input.GetKeyDown(KeyCode.UpArrow))
        {
            new RotateCommand(RoomManager.Instance.gamePlayer, Vector3.left, true).Execute();
        }

        if (Input.GetKeyDown(KeyCode.DownArrow))
        {
            new RotateCommand(RoomManager.Instance.gamePlayer, Vector3.right, true).Execute();
        }

        if (Input.GetKeyUp(KeyCode.RightArrow) || Input.GetKeyUp(KeyCode.LeftArrow) || Input.GetKeyUp(KeyCode.UpArrow) || Input.GetKeyUp(KeyCode.DownArrow))
        {
            if (!Input.GetKey(KeyCode.RightArrow) && !Input.GetKey(KeyCode.LeftArrow) && !Input.GetKey(KeyCode.UpArrow) && !Input.GetKey(KeyCode.DownArrow))
            {
                new RotateCommand(RoomManager.Instance.gamePlayer, Vector3.zero, true).Execute();
            }
        }

        //相机高度
        //上下低头
        if (Input.GetKeyDown(KeyCode.Keypad1))
        {
            new CameraMoveCommand(RoomManager.Instance.gamePlayer, Vector3.up).Execute();
        }

        if (Input.GetKeyDown(KeyCode.Keypad2))
        {
            new CameraMoveCommand(RoomManager.Instance.gamePlayer, Vector3.down).Execute();
        }

        if (Input.GetKeyUp(KeyCode.Keypad1) || Input.GetKeyUp(KeyCode.Keypad2))
        {
            if (!Input.GetKey(KeyCode.Keypad1) && !Input.GetKey(KeyCode.Keypad2))
            {
                new CameraMoveCommand(RoomManager.Instance.gamePlayer, Vector3.zero).Execute();
            }
        }

        if (Input.GetKeyDown(KeyCode.Space))
        {
            new JumpCommand(RoomManager.Instance.gamePlayer).Execute();
        }
        //蹲 趴
        if (Input.GetKeyDown(KeyCode.V))
        {
            squatState = squatState == 0 ? 1 : 0;
            new SquatCommand(RoomManager.Instance.gamePlayer, squatState).Execute();
        }
    }

    /// <summary>
    /// Tutorial steps reveal controls progressively: 0 hides move, rotate and jump, 1 shows rotate,
    /// 2 adds move and 3 adds jump. Any other index leaves them unchanged, and null controls are
    /// skipped.
    /// </summary>
    public void SetTeachUIHide(int index)
    {
        switch (index)
        {
            case 0:
                if (_comMove != null)
                {
                    _comMove.visible = false;
                }
                if (_comRotate != null)
                {
                    _comRotate.visible = false;
                }
                if (_btJump != null)
                {
                    _btJump.visible = false;
                }

                break;
            case 1:
                if (_comMove != null)
                {
                    _comMove.visible = false;
                }
                if (_comRotate != null)
                {
                    _comRotate.visible = true;
                }
                if (_btJump != null)
                {
                    _btJump.visible = false;
                }

                break;
            case 2:
                if (_comMove != null)
                {
                    _comMove.visible = true;
                }
                if (_comRotate != null)
                {
                    _comRotate.visible = true;
                }
                if (_btJump != null)
                {
                    _btJump.visible = false;
                }

                break;
            case 3:
                if (_comMove != null)
                {
                    _comMove.visible = true;
                }
                if (_comRotate != null)
                {
                    _comRotate.visible = true;
                }
                if (_btJump != null)
                {
                    _btJump.visible = true;
                }

                break;
            default:
                break;
        }
      
    }

    #endregion

    #endregion
}
