// The server's answers: each is the JSON body of one frame, decoded by ProtoManager into the class of its protocol id.
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 服务器返回
/// </summary>
public class Resp
{
    /// <summary>
    /// Not part of the JSON body. ProtoManager.Dispatch sets it after decoding, from the frame's
    /// protocol id.
    /// </summary>
    private int _protocol;

    /// <summary>
    /// Lets code holding only a base Resp tell which protocol produced the object.
    /// </summary>
    public int GetProtocol()
    {
        return _protocol;
    }

    public void SetProtocol(int p_protocol)
    {
        _protocol = p_protocol;
    }
}

/// <summary>
/// 进入游戏返回 256
/// </summary>
public class EntryGameResp : Resp
{
    public long serverTime;
}

/// <summary>
/// 心跳返回 0
/// </summary>
public class HeartResp : Resp
{
    public long servertime;
    public long clienttime;

    public long GetServertime()
    {
        return servertime;
    }

    public long GetClientTime()
    {
        return clienttime;
    }
}

/// <summary>
/// 提示消息 65536
/// </summary>
public class MessageResp : Resp
{
    public string msg;

    public string GetMsg()
    {
        return msg;
    }
}

/// <summary>
/// 玩家动作返回 768
/// </summary>
public class PlayerActionResp : Resp
{
    public int type;
    public long uid;
    public long targetid;
    public byte isdown;
    /// <summary>
    /// Unlike the request side, which sends float arrays, these are typed as Vector3 fields.
    /// </summary>
    public Vector3 pos;
    public Vector3 speep;
    public Vector3 rotation;

    /// <summary>
    /// The new modifier hides object.GetType only for calls made through a PlayerActionResp
    /// reference. The same call through a Resp or object reference still returns the runtime
    /// System.Type.
    /// </summary>
    public new int GetType()
    {
        return type;
    }
}

/// <summary>
/// 房间返回 512
/// </summary>
public class RoomResp : Resp
{
    public int type;
    public GameRoom room;
    /// <summary>
    /// The list and dictionary fields start out empty, so when a body omits their key the getters
    /// return an empty collection rather than null.
    /// </summary>
    public List<InRoomPlayerManager> playerList = new List<InRoomPlayerManager>();
    public long uid;
    public InRoomPlayerManager pm;
    public int modeid;
    public long time;
    public int levelid;
    public List<int> rewardList = new List<int>();
    public byte winType;
    public InRoomResultData inRoomResultData;
    public int life;
    public long sourceid;
    public long targetid;
    public InGameItem item;
    public int itemid;
    public int refreshBoxCount;

    /// <summary>
    /// Hides object.GetType the same way PlayerActionResp does, so call it on a RoomResp reference
    /// to get the int type.
    /// </summary>
    public new int GetType() { return type; }
    /// <summary>
    /// Returns the room field as decoded, which stays null when the body carries no room key.
    /// </summary>
    public GameRoom GetRoomDate() { return room; }
    public List<InRoomPlayerManager> GetPlayerList() { return playerList; }
    public long GetUid() { return uid; }
    public int GetModeid() { return modeid; }
    public long GetTime() { return time; }
    public int GetLevelId() { return levelid; }
    public List<int> GetRewardList() { return rewardList; }
    public byte GetWinType() { return winType; }
    public long GetSourceID() { return sourceid; }
    public long GetTargetID() { return targetid; }
    public InGameItem GetInGameItem() { return item; }
    public int GetItemId() { return itemid; }
}

/// <summary>
/// 玩家数据返回 1024
/// </summary>
public class PlayerResp : Resp
{
    public int type;
    public PlayerData pd;
    public int itemid;
    public int itemcount;
    public string nickname;
    /// <summary>
    /// Like the other fields here, errcode is filled only when its key is present in the body.
    /// Absent keys keep their defaults, 0 or null.
    /// </summary>
    public int errcode;
    public int exp;
    public int lv;
    public string head;
    public List<GameItem> itemList = new List<GameItem>();
    public string orderId;
    public int colorid;
    public int roleid;
    public Dictionary<int, int> taskData = new Dictionary<int, int>();
    public int index;
    public List<PlayerRankData> list = new List<PlayerRankData>();
    public PlayerRankData selfRankData;
    public int selfRank;
    public int lastMonthStarCount;
    public Dictionary<int, int> milestoneData = new Dictionary<int, int>();
    public Notice notice;
    public List<Mail> mails = new List<Mail>();
}

/// <summary>
/// 聊天返回 1280
/// </summary>
public class ChatResp : Resp
{
    public int chattype;
    public long sourceid;
    public string msg;
    public int param;
    public List<ChatData> datas = new List<ChatData>();
}

/// <summary>
/// 组队返回 1792
/// </summary>
public class TeamResp : Resp
{
    /// <summary>
    /// passworderror is 0, the same value errorCode holds when the body has no errorCode key, so a
    /// missing code reads as passworderror.
    /// </summary>
    public enum enJoinTeamErrorCode
    {
        passworderror = 0,
        teaminexistence = 1,
        kickmember = 2,
    }

    public int type;
    public GameTeam team;
    public List<GameTeam> teamlist = new List<GameTeam>();
    public TeamMember tm;
    public long memberid;
    public enJoinTeamErrorCode errorCode;
}

/// <summary>
/// 好友返回 2048
/// </summary>
public class FriendResp : Resp
{
    public int type;
    public List<GameFriendData> friendList = new List<GameFriendData>();
    public List<PlayerBaseData> baseList = new List<PlayerBaseData>();
    public List<FriendState> friendStateList = new List<FriendState>();
    public byte handle;
    public long id;
    public bool isinroom;
}

/// <summary>
/// 活动返回 1536
/// </summary>
public class ActivityResp : Resp
{
    public int type;
    public int activityid;
    public int f;
    public string data;
    public int errcode;
    public int codetype;
    public List<int> rewardlist = new List<int>();
    public PlayerActivityData pad;
}
