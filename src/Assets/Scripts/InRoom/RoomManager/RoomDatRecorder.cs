/*
 * Holds the plain data records used inside a room. It covers a player's entry info, a per-match
 * player snapshot, a local score counter per team and the end-of-match results keyed by uid.
 * PlayerActDat has several constructors: one copies a live InRoomPlayerManager, one builds a
 * hidden placeholder, one builds from explicit values and one builds a local test player.
 * TeamScores raises its listener after every point it adds.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Each value is set once in the constructor; the private setters keep it read-only afterwards.
/// </summary>
public class PlayerInitDat //玩家在房间内
{
    public long uid { get; private set; }
    public string uname { get; private set; }
    public int lv { get; private set; }
    public int nameColor { get; private set; }

    public PlayerInitDat(long p_uid, string p_uname, int p_lv, int p_color)
    {
        this.uid = p_uid;
        this.uname = p_uname;
        this.lv = p_lv;
        this.nameColor = p_color;
    }
}

public class PlayerActDat //玩家对局内数据
{
    public long uid { get; private set; }
    public string uname { get; private set; }
    public int selectItem { get; private set; }
    public int lv { get; private set; }
    public int team { get; private set; }
    public int selrole { get; private set; }
    public enInGamePlayerState state { get; private set; }
    public Vector3 pos { get; private set; }
    public Vector3 speed { get; private set; }
    public Vector3 rotation { get; private set; }

    /// <summary>
    /// Copies the player manager's current values at this moment, so later changes on the manager
    /// do not show here; speed comes from the manager's speep member.
    /// </summary>
    public PlayerActDat(InRoomPlayerManager p_player)
    {
        this.uid = p_player.uid;
        this.uname = p_player.uname;
        this.selectItem = p_player.selectItem;
        this.selrole = p_player.selrole;
        this.state = p_player.state;
        this.pos = p_player.pos;
        this.speed = p_player.speep;
        this.rotation = p_player.rotation;
        this.lv = p_player.lv;
        this.team = p_player.teamid;
        Debug.Log(string.Format("[分配阵营]：{3}；uid:{0}; 位置：{1}；旋转：{2}", this.uid, this.pos, this.rotation, state));
    }
    /// <summary>
    /// Minimal hidden entry: team -99 and state hide, with the model id stored as selectItem; every
    /// other field keeps its default (0, null, zero vector).
    /// </summary>
    public PlayerActDat(long p_uid, int p_modelId)
    {
        this.uid = p_uid;
        team = -99;
        state = enInGamePlayerState.hide;
        selectItem = p_modelId;
    }
    public PlayerActDat(int p_lv, long p_uid, string p_uname, int p_modelId, Vector3 p_pos, float p_rot, enInGamePlayerState p_state)
    {
        this.lv = p_lv;
        this.uid = p_uid;
        this.uname = p_uname;
        this.state = p_state;
        // The model id goes to selectItem for hide and to selrole for any other state; e.g. state
        // hide with id 5 gives selectItem 5 and selrole 0.
        if (state == enInGamePlayerState.hide)
        {
            selectItem = p_modelId;
        }
        else
        {
            selrole = p_modelId;
        }
        this.pos = p_pos; 
        // Only the yaw is kept: p_rot 90 gives rotation (0, 90, 0).
        this.rotation = new Vector3(0, p_rot, 0);
        team = -1;
    }
    public PlayerActDat(enInGamePlayerState p_state)
    {
        this.uid = LoginManager.Uid;
        this.uname = "LocalTest";
        selrole = Singleton<AccountSystem>.Instance.useOfRole;
        state = p_state;
        if (state == enInGamePlayerState.hide)
        {
            // Random.Range(int, int) excludes its maximum, so it yields 0 to 3 and each item has a
            // 50% chance.
            if (Random.Range(0, 4) < 2)
            {
                selectItem = 1001023;
            }
            else
            {
                selectItem = 1001001;
            }
        }
        // The start position comes from the scene config for the room's current type.
        pos = ConfigManager.scenelManager.GetOnLookPos(RoomManager.Instance.roomType);
        this.speed = Vector3.zero;
        this.rotation = Vector3.zero; 
    }
}

public class TeamScores//本地的阵营分数计录器，可能与服务器有出入，最大结算分数参考服务器
{
    Dictionary<int, int> _scoresPool;
    public FreeEventListener scoreListener; 
    public TeamScores()
    {
        _scoresPool = new Dictionary<int, int>();
        scoreListener = new FreeEventListener();
    }
    /// <summary>
    /// An unknown team reads as 0, and no entry is added for it.
    /// </summary>
    public int GetScore(int p_teamId)
    {
        if (_scoresPool.ContainsKey(p_teamId))
        {
            return _scoresPool[p_teamId];
        }
        return 0;
    }
    public void AddScore(int p_teamId)
    {
        // The entry is created at 0 first so the increment cannot fail; the first point for team 2
        // leaves it at 1.
        if (!_scoresPool.ContainsKey(p_teamId))
        {
            _scoresPool.Add(p_teamId, 0);
        }
        _scoresPool[p_teamId] += 1;
        scoreListener.SendEvent();
    }
    public void ClearScore()
    {
        // Clearing does not fire scoreListener.
        _scoresPool.Clear();
    }
}
public class RoomResultData
{
    public InRoomResultData data { get; private set; }
    public Dictionary<long, InRoomPlayerResultData> playersData { get; private set; }
    public RoomResultData(InRoomResultData p_data)
    {
        data = p_data;
        playersData = new Dictionary<long, InRoomPlayerResultData>();
        for (int i = 0; i < data.playerResultDataList.Count; i++)
        {
            // Dictionary.Add throws if two result entries share a uid.
            playersData.Add(data.playerResultDataList[i].uid, data.playerResultDataList[i]);
        }
    }
}
