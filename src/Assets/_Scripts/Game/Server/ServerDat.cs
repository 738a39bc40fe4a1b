/*
 * Keeps the client's estimate of server and room time and holds shared event channels. Setting
 * serverTime restamps a local real-time marker, so clientTime adds the real time elapsed since
 * then to the last server timestamp. GetRoomCountDown subtracts roomTime from that estimate and
 * compares the result with a per-state limit read from config for the current game mode. Setting
 * roomTime notifies every listener registered through AddRoomTimeEvent. The listener fields are
 * static, so every instance shares them.
 */
using LitJson;
using System;
using UnityEngine;

public class ServerDat : Singleton<ServerConnection>
{
    public bool InTheRoom { get; protected set; }

    #region 服务器时间
    long _roomTime;
    long _serverTime;
    /// <summary>
    /// Held in milliseconds: serverDate divides it by 1000 to get seconds, and clientTime scales
    /// elapsed seconds by 1000 before adding them.
    /// </summary>
    public long serverTime
    {
        get { return _serverTime; }
        set
        {
            _serverTime = value;

            // Writing 0 makes clientTimer capture the current real time, which marks when this
            // server timestamp arrived.
            clientTimer = 0;
        }
    }

    public DateTime serverDate
    {
        get
        {
            // The epoch base is shifted eight hours later. Integer division drops the
            // milliseconds, so 1,500 ms and 1,999 ms both give one second past the base.
            DateTime tTimeSpace = new DateTime(1970, 1, 1, 8, 0, 0);
            DateTime date = tTimeSpace.AddSeconds(_serverTime / 1000);
            return date;
        }
    }

    public long clientTime
    {
        // Example: serverTime is set to 1,000,000 at realtime 10.0 s. At 12.5 s this returns
        // 1,000,000 + 2,500 = 1,002,500.
        get { return serverTime + (long)((Time.realtimeSinceStartup - clientTimer) * 1000); }
    }

    float _clientTimer;
    public float clientTimer
    {
        get { return _clientTimer; }
        // Any non-zero value is ignored; only 0 restamps the marker with
        // Time.realtimeSinceStartup.
        set { if (value == 0) _clientTimer = Time.realtimeSinceStartup; }
    }

    //进房时间
    public long roomTime
    {
        get { return _roomTime; }
        set
        {
            _roomTime = value;
            // Listeners fire on every assignment, even when the value has not changed.
            SendRoomTimeEvent();
        }
    }

    Action _roomTimeEvent;

    string _roomId = string.Empty;
    public string roomId
    {
        get { return _roomId; }
        protected set { _roomId = value; }
    }

    public long Ping { get; protected set; }

    public int ACTCallback { get; protected set; }

    /// <summary>
    /// 倒计时（数）
    /// </summary>
    /// <returns></returns>
    public int GetRoomCountDown()
    {
        return GetRoomCountDown(RoomManager.Instance.roomState);
    }

    /// <summary>
    /// 倒计时（数）
    /// </summary>
    /// <returns></returns>
    public int GetRoomCountDown(enRoomState p_state)
    {
        // Counts whole seconds since roomTime, truncated toward zero. Example: roomTime 100,000
        // and clientTime 107,400 give 7; in the ready state with readtime_sys 10 the result is 3.
        int differ = (int)((clientTime - roomTime) / 1000);
        int roomUpper = 0;
        switch (p_state)
        {
            case enRoomState.ready:
                roomUpper = ConfigManager.playerAssignmentMananger.GetValue(RoomDatRecorder.Instance.gameModel).readtime_sys;
                break;
            case enRoomState.hide:
                roomUpper = ConfigManager.playerAssignmentMananger.GetValue(RoomDatRecorder.Instance.gameModel).readtime_player;
                break;
            case enRoomState.find:
                roomUpper = ConfigManager.playerAssignmentMananger.GetValue(RoomDatRecorder.Instance.gameModel).gametime_max;
                break;
            case enRoomState.over:
                roomUpper = ConfigManager.playerAssignmentMananger.GetValue(RoomDatRecorder.Instance.gameModel).endtime_sys;
                break;
            case enRoomState.result:
                roomUpper = ConfigManager.playerAssignmentMananger.GetValue(RoomDatRecorder.Instance.gameModel).endtime_sys
                          + ConfigManager.playerAssignmentMananger.GetValue(RoomDatRecorder.Instance.gameModel).endwaittime_sys;
                break;
            // Other states keep an upper limit of 0, so the result is minus the elapsed seconds.
            default:
                break;
        }
        // Not clamped, so the value goes negative once the limit has passed.
        return roomUpper - differ;
    }

    /// <summary>
    /// 添加房间时间更新监听
    /// </summary>
    /// <param name="p_action"></param>
    public void AddRoomTimeEvent(Action p_action)
    {
        _roomTimeEvent += p_action;
        //通告基础时间，过程来添加才会跑执行
        SendRoomTimeEvent();
    }

    /// <summary>
    /// 移除房间时间更新监听
    /// </summary>
    /// <param name="p_action"></param>
    public void RemoveRoomTimeEvent(Action p_action)
    {
        // Removing a delegate that was never added leaves the list unchanged.
        _roomTimeEvent -= p_action;
    }

    /// <summary>
    /// Invokes every registered listener in order. AddRoomTimeEvent calls this too, so adding one
    /// listener also re-fires all the listeners already registered.
    /// </summary>
    public void SendRoomTimeEvent()
    {
        if (_roomTimeEvent != null)
            _roomTimeEvent();
    }

    #endregion
    #region 结算缓存
    public RoomResp settleCache { get; protected set; }
    /// <summary>
    /// 登录事件监听
    /// </summary>
    public static FreeEventListener loginListener = new FreeEventListener();
    /// <summary>
    /// 进出房间事件监听
    /// </summary>
    public static FreeEventListener inRoomListener = new FreeEventListener();
    /// <summary>
    /// 聊天事件监听
    /// </summary>
    public static FreeEventListener chatListener = new FreeEventListener();
    /// <summary>
    /// 聊天表情事件监听
    /// </summary>
    public static FreeEventListener chatFaceListener = new FreeEventListener();
    /// <summary>
    /// 加入组队房间事件监听
    /// </summary>
    public static FreeEventListener joinGroupsRoomListener = new FreeEventListener();
    /// <summary>
    /// 创建组队房间事件监听
    /// </summary>
    public static FreeEventListener createGroupsRoomListener = new FreeEventListener();
    #endregion
}
